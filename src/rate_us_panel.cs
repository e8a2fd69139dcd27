/*
 * Rate-us popup: enabling it sets the static is_rate_us flag and the rate and in-game close
 * buttons clear it and hide the panel, while the main-menu close button quits the app.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {
	public static bool is_rate_us = false;
	// Use this for initialization
	void OnEnable () {
		is_rate_us = true;
	}
	public void rate_us_pressed()
	{
		Application.OpenURL(main_menu.rate_us_string);
		is_rate_us = false;
		gameObject.SetActive(false);
	}
	public void rate_us_ingame_pressed()
	{
		Application.OpenURL(main_menu.rate_us_string);
		is_rate_us = false;
		// Only the in-game rating path records rate_us_propmt as 1 in PlayerPrefs.
		PlayerPrefs.SetInt("rate_us_propmt",1); 
		gameObject.SetActive(false);
	}
	public void close_ingame_pressed()
	{
		is_rate_us = false;
		gameObject.SetActive(false);
	}
	public void close_main_menu_pressed()
	{
		Application.Quit();
		
	}
}
