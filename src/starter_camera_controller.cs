using UnityEngine;

/// <summary>
/// Runs the intro: cam1 plays its move, then the main camera takes over and cam2 and cam3 slide out
/// sideways.
/// </summary>
public class starter_camera_controller : MonoBehaviour {
	Camera cam1_camera;
	Camera cam2_camera;
	Camera cam3_camera;
	GameObject main_camera_obj;
	bool main_camera_starter_called;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	
	void Start () {
		cam1_camera=cam1.GetComponent<Camera>();
		cam2_camera=cam2.GetComponent<Camera>();
		cam3_camera=cam3.GetComponent<Camera>();
		cam1.animation.CrossFade("start_cam_moving_1",.01f);
		main_camera_obj=GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
		// Fires once, when the intro animation has stopped playing; the flag keeps the messages
		// from being sent again.
		if(!main_camera_starter_called && !cam1.animation.IsPlaying("start_cam_moving_1")){
			main_camera_obj.SendMessage("fade_in");
			cam1_camera.enabled=false;
			main_camera_obj.SendMessage("start_the_action");
			main_camera_starter_called=true;
			
		}
		else if(main_camera_starter_called){
			//the rects are going to animate here explicitly, no need for animation here
			float rect_2_x=Mathf.MoveTowards(cam2_camera.rect.x,-0.334f,.16f*Time.deltaTime);
			float rect_3_x=Mathf.MoveTowards(cam3_camera.rect.x,1f,.16f*Time.deltaTime);
			
			//assigning them values
			cam2_camera.rect=new Rect(rect_2_x,0,.33f,1);
			cam3_camera.rect=new Rect(rect_3_x,0,.33f,1);
			
			//here checking the end of animation and destroy it, this gameobject as well
			if(rect_3_x>=1)
				Destroy(gameObject);
		}
		
	}
}
