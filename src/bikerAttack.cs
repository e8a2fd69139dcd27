/*
 * Holds the Player-tagged object, found once at Start.
 */
using UnityEngine;

public class bikerAttack : MonoBehaviour {
	public GameObject player;
	bool playerHit;
	void Start () {
		player = GameObject.FindWithTag ("Player");
	
	}
}
