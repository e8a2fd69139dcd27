/*
 * On the first Player entry only, counter becomes 1 and car1 and car2 are added to this object's
 * Ontrigger car list.
 */
using UnityEngine;

public class Road1 : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	int counter;
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag=="Player" &&counter==0)
		{
			counter++;
			
			gameObject.GetComponent<Ontrigger>().cars.Add(car1);
			gameObject.GetComponent<Ontrigger>().cars.Add(car2);
			Debug.Log("road 1 trigger exit");
			
		}
	}
}
