using UnityEngine;

/// <summary>
/// A bike in the menu: selecting it gives the main camera its view, deselecting hides it.
/// </summary>
public class menu_bike : MonoBehaviour {
	public Transform camera_point;

	void select_bike () {
		Camera.main.GetComponent<main_menu_camera>().change_target(camera_point);
	}

	void deselect_bike () {
		gameObject.SetActive(false);
	}
}
