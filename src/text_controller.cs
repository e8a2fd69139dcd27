/*
 * Reveals texts in order, each with a two-in-three chance (Random.Range(0,3) is 1 or 2); a shown
 * text is destroyed after two seconds, and only shown texts add the 0.8 second wait.
 */
using UnityEngine;
using System.Collections;

public class text_controller : MonoBehaviour {
	public GameObject[] texts;
	// Use this for initialization
	void Start () {
		StartCoroutine(create_texts());
	}
	IEnumerator create_texts()
	{
		foreach(GameObject obj in texts)
		{
			if(Random.Range(0,3) != 0)
			{
				obj.SetActive(true);
				
				Destroy(obj,2f);
				yield return new WaitForSeconds(0.8f);
			}
		}
	}
	
}
