/*
 * Parents this camera to the given transform and snaps it to that transform's origin and rotation.
 * While cameraAnimate reports an animation, it only detaches the main camera.
 */
using UnityEngine;

public class main_menu_camera : MonoBehaviour {
    float speed_of_lerp = 13f;
    bool flag_change_pos;

	void Start () {
	}
	void Update () {

    }
    



    public void change_target(Transform new_parent) {
        // finally change the target 
        if (cameraAnimate.is_animating) {
            Camera.main.transform.parent = null;
            return;
        }
        flag_change_pos = true;
        transform.parent = new_parent;
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
    }
    
    
}
