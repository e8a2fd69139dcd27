/*
 * Each frame, reads the first touch. When that touch ends over a GUITexture button, it tells the
 * main camera to play its forward or backward animation, and a forward tap also shows the previous
 * button.
 */
using UnityEngine;

public class nextBtn : MonoBehaviour {
	public Camera mainCamera;
	public GUITexture nextBttn;
	public GUITexture previousBttn;

	// Update is called once per frame
	void Update () {

		if(Input.touchCount > 0){
			if(nextBttn.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					previousBttn.gameObject.SetActive(true);
					mainCamera.SendMessage("playAnimation");
				}
			}
			if(previousBttn.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					mainCamera.SendMessage("playAnimationBack");
				}
			}
		}
	}
}
