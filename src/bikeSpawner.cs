/*
 * When a Player-tagged collider enters, one of three rolls spawns a harmless bike and the other
 * two spawn a random chasing biker, 0.07 seconds later. Either bike appears at this trigger with
 * yaw 90, a start velocity and its collider off. The collider comes back on 1.2 seconds after the
 * spawn.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class bikeSpawner : MonoBehaviour {
	int counter;
	public List<GameObject> biker = new List<GameObject>();	
	public Vector3 bikeStartSpeed;
	int random;
	GameObject obj;
	GameObject player;
	public GameObject harmlesBike;

	void Start () {
			player=GameObject.Find("MotoCBR");
	}


	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
				// One of the three values spawns a harmless bike, the other two a chasing one.
				random=Random.Range(1,4);
				if(random==1)
					StartCoroutine(spawnBikerHarmless());
				else
					StartCoroutine(spawnBiker());
		}
	}
	
	IEnumerator spawnBiker(){
		yield return new WaitForSeconds(0.07f);
		bike();
	}
	
	void bike(){
		Debug.Log("regular bike instantiated");
		// The integer Random.Range excludes its upper bound, so the index covers every entry in
		// the biker list.
		random=Random.Range(0,biker.Count);
		obj=Instantiate(biker[random], transform.position , transform.rotation)as GameObject;
    	obj.transform.eulerAngles=new Vector3(0,90,0);
		obj.rigidbody.velocity=bikeStartSpeed;
		obj.collider.enabled=false;
		
		StartCoroutine(enableBikeCollider(obj));
	}
	
	////////HARMLESS Bikes////////////
	
	IEnumerator spawnBikerHarmless(){
		yield return new WaitForSeconds(0.07f);
		harmlessBike();
	}
	
	void harmlessBike(){
		obj=Instantiate(harmlesBike, transform.position , transform.rotation)as GameObject;
    	obj.transform.eulerAngles=new Vector3(0,90,0);
		obj.rigidbody.velocity= new Vector3(5,0,0);
		obj.collider.enabled=false;
		
		// With moveSpeed 90 and chasing false the bike races ahead along +x, but bikeMovement
		// still switches it to chasing once the player is within chaseRange.
		obj.GetComponent<bikeMovement>().moveSpeed=90;
		obj.GetComponent<bikeMovement>().chasing=false;
		StartCoroutine(enableBikeCollider(obj));
		Debug.Log("harmless bike speed is: "+obj.rigidbody.velocity);
	}
	
	/// <summary>
	/// Turns on the collider of the bike it was started for, 1.2 seconds after its spawn.
	/// </summary>
	IEnumerator enableBikeCollider(GameObject bike){
		yield return new WaitForSeconds(1.2f);
		bike.collider.enabled=true;
	}
}
