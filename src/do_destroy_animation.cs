/*
 * start_destroy_animation shows the chosen car child and plays its explode clip and the destroy
 * sound. Update then waits for the clip to stop, spawns the explosion at explosion_pos and
 * destroys this object half a second later. Passing -1 skips the clip and explodes at once.
 */
using UnityEngine;

public class do_destroy_animation : MonoBehaviour {
	GameObject child_selected;
	bool check_flag;
	bool should_end;
	public GameObject[] child_objects;
	public GameObject explosion;
	public Transform explosion_pos;
	void Start () {
	
	}
	void Update () {
		if(!check_flag || should_end)
		   	return;
		if(child_selected!=null && !child_selected.animation.IsPlaying("car_rolling_explode")){
			if(explosion !=null){
				Instantiate(explosion,explosion_pos.position,Quaternion.identity);
			}
			 should_end=true;
			Destroy(this.gameObject,.5f);
			
		}
	}
	
	public void start_destroy_animation(int car_number){
		if(car_number==-1){
			
			should_end=true;
			Instantiate(explosion,transform.position,Quaternion.identity);
			Destroy(this.gameObject);
			return;
		}
		child_objects[car_number].SetActive(true);
		child_objects[car_number].animation.CrossFade("car_rolling_explode");
		child_selected=child_objects[car_number];
		check_flag=true;
		
		sound_manager.Instance.play_cardestroy();
	}
}
