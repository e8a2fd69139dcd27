using UnityEngine;

//This script destroys a GameObject after
//a defined amount of time
public class DeadTime : MonoBehaviour
{
	//The amount of time until the GameObject is destroyed
	public float LifeTime = 3.0f;
	
	// Use this for initialization
	void Start ()
	{
		// The countdown begins in Start, so an object that starts disabled does not count down
		// until it is first enabled.
		Destroy (gameObject, LifeTime);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
