using UnityEngine;

/// <summary>
/// Values that outlive a level load: the chosen bike's steering and indices, and the mute flags,
/// which start from the saved "Audio" and "Music" prefs.
/// </summary>
public class GameManager {
	public static float steerA;
	public static float diffSA;
	public static int myplayerIndex;
	public static int mybikeIndex;
	public static bool isSoundMute = PlayerPrefs.GetString("Audio") == "yes";
	public static bool isMusicMute = PlayerPrefs.GetString("Music") == "yes";
}
