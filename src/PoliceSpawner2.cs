/*
 * When a Player-tagged collider enters, a police car spawns 0.1 seconds later at this trigger's x
 * and y, with z between 3.1 and 4.1, and is handed the waypoints w.
 */
using UnityEngine;
using System.Collections;

public class PoliceSpawner2 : MonoBehaviour {
	public GameObject policeCar;
	public Vector3 policeStartSpeed;
	GameObject obj;
	float random;
	float random2;
	public Transform[] w;

	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			StartCoroutine(spawnPoliceCar());
		}
	}
	IEnumerator spawnPoliceCar(){
		yield return new WaitForSeconds(0.1f);
		startPoliceCar();
	}
	void startPoliceCar(){
		random2=Random.Range(3.1f,4.1f);
		obj=Instantiate(policeCar, new Vector3(transform.position.x,transform.position.y,random2), transform.rotation)as GameObject;
		obj.SendMessage("setWaypointsArray",w);
	}
}
