/*
 * A points total on each score object, plus one static count of destroyed cars shared by all
 * instances.
 */
using UnityEngine;

public class GameScore : MonoBehaviour {
	public int points;
	public static int car_destroyed;
}
