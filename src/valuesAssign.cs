/*
 * Writes shared GameManager settings: defaults at Start, then GetValues copies one selection into
 * both indexes and picks matching diffSA and steerA.
 */
using UnityEngine;

public class valuesAssign : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GameManager.diffSA = 1.4f;
		GameManager.steerA = 1.94f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void GetValues(int val)
	{
		GameManager.mybikeIndex = val;
		GameManager.myplayerIndex = val;

		// Selections other than 0, 1 or 2 keep the previous diffSA and steerA.
		if (val == 0) {
			GameManager.diffSA = 0.3f;
			GameManager.steerA = 1.8f;
		}
		if (val == 1) {
			GameManager.diffSA = 0.5f;
			GameManager.steerA = 1.9f;
		}
		if (val == 2) {
			GameManager.diffSA = 1f;
			GameManager.steerA = 2f;
		}

	}
}
