using UnityEngine;

/// <summary>
/// The player's bike: keeps the steering values that GMvalues sends and plays the kick sound when
/// an enemy biker attacks.
/// </summary>
public class PlayerMove : MonoBehaviour {
	public float steer;
	public float diffrent_steer;

	void setSteer (float value) {
		steer = value;
	}

	void setDiffrentSteer (float value) {
		diffrent_steer = value;
	}

	void enemyAttack () {
		sound_manager.Instance.play_kick_sound();
	}
}
