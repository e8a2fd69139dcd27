/*
 * On each enable, the barrier stays active only when Random.Range(1,5) gives 3 or 4.
 */
using UnityEngine;

public class barrier1 : MonoBehaviour {

	int random;
	void OnEnable () {
	
	
			random=Random.Range(1,5);
			if(random>2)
				gameObject.SetActive(true);
			else
				gameObject.SetActive(false);
	
	}
		
}
