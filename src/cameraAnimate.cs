/*
 * Steps a camera through four legacy Animation clips, forward with playAnimation and back with
 * playAnimationBack, with counter holding the current step. Each start sets is_animating and
 * current_animation, and Update polls that clip until it stops, then clears the flag and notifies
 * menu_script.
 */
using UnityEngine;


public class cameraAnimate : MonoBehaviour {

	private int counter;
	private string current_animation = "";
	/// <summary>
	/// Static, so every instance shares it; Start resets it to false.
	/// </summary>
	public static bool is_animating = false;

	public main_menu menu_script;


	void Start () {
		is_animating = false;

	}

	/// <summary>
	/// Sets the step to 1 without playing any clip.
	/// </summary>
	void playAnimation2 () {
		counter = 1;

	}

	void Update()
	{
		if ( is_animating && !animation.IsPlaying ( current_animation ) )
		{
			is_animating = false;
			if ( menu_script != null )
			{
				menu_script.send_bike_capture_camera ();
			}
		}
	}

	void playAnimation () {

		// Increments first, so from 0 this plays cameraMove1; past 4 no block matches and nothing
		// plays.
		counter++;
	
	if ( counter == 1 ) {
		animation["cameraMove1"].speed = 1;
		animation.Play("cameraMove1");
		is_animating = true;
		transform.eulerAngles = Vector3.zero ;
		current_animation = "cameraMove1";
	}

	if ( counter == 2 ) {
		animation["cameraMove2"].speed = 1;
		animation.Play("cameraMove2");
		is_animating = true;
		transform.eulerAngles = Vector3.zero ;
		current_animation = "cameraMove2";
	}

	if ( counter == 3 ) {
		animation["cameraMove3"].speed = 1;
		animation.Play("cameraMove3");
		is_animating = true;
		transform.eulerAngles = Vector3.zero ;
		current_animation = "cameraMove3";
	}

	if ( counter == 4 ) {
		animation["cameraMove4"].speed = 1;
		animation.Play("cameraMove4");
		is_animating = true;
		transform.eulerAngles = Vector3.zero ;
		current_animation = "cameraMove4";
	}
		
	}
	
	void playAnimationBack () {
	
	
	
	// Plays the current step's clip from its end at speed -1, then lowers counter by one. Checks
	// run from low to high, so after 3 becomes 2 no earlier block fires again.
	if ( counter ==1 ) {
		counter = 0;
		animation["cameraMove1"].speed = -1;
		animation["cameraMove1"].time = animation["cameraMove1"].length;
		animation.Play("cameraMove1");
		is_animating = true;
		current_animation = "cameraMove1";
	}
	
	else if ( counter == 2)
	{
		counter = 1;
		animation["cameraMove2"].speed = -1;
		animation["cameraMove2"].time = animation["cameraMove2"].length;
		animation.Play("cameraMove2");
		is_animating = true;
		current_animation = "cameraMove2";
	}
	
	if ( counter == 3 ) {
		counter = 2;
		animation["cameraMove3"].speed = -1;
		animation["cameraMove3"].time = animation["cameraMove3"].length;
		animation.Play("cameraMove3");
		is_animating = true;
		current_animation = "cameraMove3";
	}
	
	if ( counter == 4 ) {
		counter = 3;
		animation["cameraMove4"].speed = -1;
		animation["cameraMove4"].time = animation["cameraMove4"].length;
		animation.Play("cameraMove4");
		is_animating = true;
		current_animation = "cameraMove4";
	}

	}

}
