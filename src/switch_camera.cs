using UnityEngine;

/// <summary>
/// Keeps exactly one camera in all_cameras enabled and remembers which one it is.
/// </summary>
public class switch_camera : MonoBehaviour {
	public Camera[] all_cameras;
	int prev_cam=-1;
	void Start () {
		int counter=0;
		//making one cam_true and the rest should be false
		foreach(Camera obj in all_cameras){
			// Only index 0 stays on at start; all others are turned off.
			if(counter==0){
				prev_cam=0;
				all_cameras[0].enabled=true;
			}
			else
				obj.enabled=false;
			counter++;
		}
	}
	/*
	 * for -2 selection it means to find the next camera
	 */
	public void enable_camera(int cam_no){
		// Passing -2 means the camera after the current one, wrapping to 0 past the end.
		if(cam_no==-2)
			cam_no=prev_cam+1;
			
		if(cam_no>=all_cameras.Length)
			cam_no=0;
		// A null entry falls back to camera 0.
		if(all_cameras[cam_no]!=null )
			all_cameras[cam_no].enabled=true;
		else
		{
			cam_no=0;
			all_cameras[cam_no].enabled=true;
		}
		// The old camera is turned off only after the new one is on, and never when they are the
		// same.
		if(prev_cam!=-1 && prev_cam!=cam_no)
			all_cameras[prev_cam].enabled=false;
		
		//for the next time it can be used as previous camera
		prev_cam=cam_no;
		
		
	}
}
