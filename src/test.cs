/*
 * Button handlers that each open one fixed store listing with Application.OpenURL; only the
 * gunship handler also prints "done" first.
 */
using UnityEngine;

/// <summary>
/// Start is empty, so the component does nothing until a button calls one of its handlers.
/// </summary>
public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void onclick_gunship_button()
	{
		print("done");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunshipbattle");
    }
	public void onclick_best_shooting_game()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunshipgunner");
	}
	public void desert_sniper_shooting()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.desertsniper");
    }
	public void sniper_moto_hunting()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.motohunter");
	}
	
}
