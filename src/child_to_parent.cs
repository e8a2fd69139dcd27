using UnityEngine;
/// <summary>
/// Parents this object under the object tagged camera_obj_tag at start and snaps it onto that
/// object's origin.
/// </summary>
public class child_to_parent : MonoBehaviour {
	
	public string camera_obj_tag=string.Empty;
	
	void Start () {
		//obj is that gameobject which gets assigned as a parent
		GameObject obj=GameObject.FindGameObjectWithTag(camera_obj_tag);
		transform.parent= obj.transform;
		
		//all variables identity
		transform.localPosition=Vector3.zero;
		transform.localEulerAngles=Vector3.zero;
		
	}
	
	void OnDestroy(){
		transform.parent=null;
	}
}
