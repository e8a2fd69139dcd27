/*
 * Gives this object's rigidbody a single push and spin at start; with the random flags set, each
 * axis is replaced by a value between minus and plus its configured amount, so a Force of (4,0,2)
 * yields x in [-4,4], y 0, z in [-2,2].
 */
using UnityEngine;

public class AddForce : MonoBehaviour {
public Vector3 Force;
public bool RandomForce;

public Vector3 TurqueForce;
public bool RandomTurque;

// Use this for initialization
void Start () {
	// Without a rigidbody nothing is applied.
	if (!rigidbody) {
        return;
    }
	
	if (RandomForce)
	{
		Force = new Vector3 (Random.Range (-Force.x, Force.x), Random.Range (-Force.y, Force.y), Random.Range (-Force.z, Force.z));
	}
	rigidbody.AddForce (Force);
	
	if (RandomTurque)
	{
		TurqueForce = new Vector3 (Random.Range (-TurqueForce.x, TurqueForce.x), Random.Range (-TurqueForce.y, TurqueForce.y), Random.Range (-TurqueForce.z, TurqueForce.z));
	}
	rigidbody.AddTorque (TurqueForce);
}


}
