using UnityEngine;

/// <summary>
/// Spins the tire around local Z at 250 degrees per second, independent of frame rate.
/// </summary>
public class tire_rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (0, 0,-250) * Time.deltaTime);
	}
}
