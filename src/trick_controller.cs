using UnityEngine;

/// <summary>
/// On start_the_action, parents this object to the rot_parent object, plays its rotation
/// animation and starts the player's traffic requests.
/// </summary>
public class trick_controller : MonoBehaviour {
	GameObject Player;
	public GameObject nosBtn;
	GameObject rot_object;
// Use this for initialization
	void Start () {
		Player = GameObject.FindWithTag ("Player");
		rot_object=GameObject.FindGameObjectWithTag("rot_parent");
	}
	/// <summary>
	/// Rot_object is found in Start, so this message must arrive after Start has run.
	/// </summary>
	public void start_the_action(){
		transform.parent=rot_object.transform;
		
		rot_object.animation.Play("rot_anim");
		Player.SendMessage("start_car_spawning");
	}

}
