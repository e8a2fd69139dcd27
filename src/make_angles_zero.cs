/*
 * Every frame, sets the world rotation to yaw 180 with no pitch or roll.
 */
using UnityEngine;

public class make_angles_zero : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		transform.eulerAngles =new Vector3(0,180,0);
	}
}
