using UnityEngine;

//Explodes a GameObject a defined amount by applying forces to all physics objects within a defined radius
public class Explosion : MonoBehaviour
{
	//The amount of thrust to apply to the nearby world
	public int Force;
	
	//The radius in world space to affect
	public int Radius;
	
	//Any sounds to play when the instance is created
	public AudioClip[] Sounds;
	
	// Use this for initialization
	void Start ()
	{
		//The position of this GameObject
		Vector3 expPos = transform.position;
		
		//Get an array of colliders close to this GameObject within a specific radius
		Collider[] cols = Physics.OverlapSphere (expPos, Radius);
		
		//Play a random sound if any exist
		if(Sounds.Length > 0) {
			// Sounds must not be null. One clip is chosen at random and played at the spawn point.
			AudioSource.PlayClipAtPoint (Sounds[Random.Range (0, Sounds.Length)], transform.position);
		}
		
		//Go through all of the nearby colliders and push their rigidbodies away
		foreach (Collider c in cols) {
			if (c.rigidbody) {
				// Force falls off with distance up to Radius. The upwards modifier of 3 throws
				// bodies up as well as outward. A rigidbody with several colliders in range is
				// pushed once per collider.
				c.rigidbody.AddExplosionForce (Force, expPos, Radius, 3);
				
			}
		}
	}
}
