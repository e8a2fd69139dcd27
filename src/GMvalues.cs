/*
 * At Start, copies two steering values from GameManager and sends each to this GameObject's
 * scripts by method name.
 */
using UnityEngine;

public class GMvalues : MonoBehaviour {

	public float strA;
	public float diffStrA;
	void Start () {
		strA = GameManager.steerA;
		diffStrA = GameManager.diffSA;
		gameObject.SendMessage("setSteer", strA);
		gameObject.SendMessage("setDiffrentSteer", diffStrA);
	}


}
