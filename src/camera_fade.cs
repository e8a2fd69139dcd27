using UnityEngine;

/// <summary>
/// Fades the screen in from black on fade_in; Click answers a toggle with a short flash from half
/// strength.
/// </summary>
public class camera_fade : MonoBehaviour {
	public Texture2D black_texture;
	public float fade_speed = 1;
	float alpha;

	void fade_in () {
		alpha = 1;
	}

	void Click () {
		alpha = 0.5f;
	}

	void OnGUI () {
		if (alpha <= 0) {
			return;
		}
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black_texture);
		GUI.color = Color.white;
		alpha -= fade_speed * Time.deltaTime;
	}
}
