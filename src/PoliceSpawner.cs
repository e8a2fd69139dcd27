/*
 * When a Player-tagged collider enters, a police car spawns 0.05 seconds later at this trigger's x
 * and y, with a random z, moving at policeStartSpeed.
 */
using UnityEngine;
using System.Collections;

public class PoliceSpawner : MonoBehaviour {
	public GameObject policeCar;
	public Vector3 policeStartSpeed;
	GameObject obj;
	float random;
	public float minRange;
	public float maxRange;
	
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			StartCoroutine(spawnPoliceCar());
		}
	}
	IEnumerator spawnPoliceCar(){
		yield return new WaitForSeconds(0.05f);
		startPoliceCar();
	}
	void startPoliceCar(){
		// The float Random.Range can return either bound, so z falls in [minRange, maxRange].
		random=Random.Range(minRange,maxRange);
		obj=Instantiate(policeCar, new Vector3(transform.position.x,transform.position.y,random), transform.rotation)as GameObject;
		obj.rigidbody.velocity=policeStartSpeed;
	}
}
