using UnityEngine;

/// <summary>
/// Drives a traffic or police car along its forward once started, or to each waypoint in turn.
/// </summary>
public class carMovement : MonoBehaviour {
	public float speed = 20;
	bool is_moving;
	Transform[] waypoints;
	int current_waypoint;

	public void startMovement () {
		is_moving = true;
	}

	public void setWaypointsArray (Transform[] w) {
		waypoints = w;
		current_waypoint = 0;
	}

	void Update () {
		if (waypoints != null) {
			if (current_waypoint < waypoints.Length) {
				transform.position = Vector3.MoveTowards(transform.position, waypoints[current_waypoint].position, speed * Time.deltaTime);
				if (transform.position == waypoints[current_waypoint].position)
					current_waypoint++;
			}
		} else if (is_moving) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
