/*
 * When a Player-tagged collider enters, every car and hurdle in the lists is switched on, and each
 * car that has a carMovement component is also sent startMovement.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists of cars and hurdles for a road piece, which the player's entry activates.
/// </summary>
public class Ontrigger : MonoBehaviour {
	public Transform POS;
	public GameObject nextTrack;
	public  List<Transform> points = new List<Transform>();
	public  List<GameObject> cars = new List<GameObject>();
	public  List<GameObject> hurdles = new List<GameObject>();
	GameObject obj;
	int random;
	int random2;
	Transform temp;

	void Start () {
	     
	}
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player"){
			activeCars();
			activeHurdles();
		}
	}
	
	  void activeCars(){
		for(int i=0;i<cars.Count;i++){		
			cars[i].SetActive(true);
			if(cars[i].GetComponent<carMovement>()){
				cars[i].SendMessage("startMovement");
					}
			}
		}
			/// <summary>
			/// A hurdle carrying barrier1 re-rolls in its OnEnable and may switch itself back off,
			/// so activation here does not guarantee it stays visible.
			/// </summary>
			void activeHurdles(){
		for(int i=0;i<hurdles.Count;i++){
					hurdles[i].SetActive(true);
				}
			}


}
