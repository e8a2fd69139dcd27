using UnityEngine;

/*
 * for level generation automatically, i am going see the player,
 * if the player is on level no 3 i will call make_next_path with argument 0..
 */
public class path_triggered : MonoBehaviour {
	/// <summary>
	/// Index of this piece, sent to make_next_path when the player enters.
	/// </summary>
	public int my_trigger_no;
	GameObject path_manager;
	
	void Start () {
		path_manager=GameObject.FindGameObjectWithTag("path_manage");
	}
	
	
	public void OnTriggerEnter(Collider other){
		// Only the player moves the road; other colliders are ignored.
		if(other.CompareTag("Player"))
			path_manager.SendMessage("make_next_path" ,my_trigger_no);
	}
}
