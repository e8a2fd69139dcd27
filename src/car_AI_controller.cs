using UnityEngine;

/// <summary>
/// Puts one random car at each spawn point on make_cars and starts it.
/// </summary>
public class car_AI_controller : MonoBehaviour {
	public GameObject[] cars;
	public Transform[] spawn_points;

	void make_cars () {
		foreach (Transform point in spawn_points) {
			GameObject car = Instantiate(cars[Random.Range(0, cars.Length)], point.position, point.rotation) as GameObject;
			car.SendMessage("startMovement");
		}
	}
}
