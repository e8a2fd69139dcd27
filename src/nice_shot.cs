/*
 * On spawn, activates one randomly chosen entry of objs, asks sound_manager for its amazing sound
 * half a second later, and destroys itself after 1.5 seconds.
 */
using UnityEngine;

public class nice_shot : MonoBehaviour {
	public GameObject[] objs;
	// Use this for initialization
	void Awake () {
		int selectedText = Random.Range(0,objs.Length);
		if(objs[selectedText] != null)
		{
			objs[selectedText].SetActive(true);
		}
		Destroy(gameObject,1.5f);
		Invoke("send_sound_call",0.5f);
    }
	public void send_sound_call()
	{
		sound_manager.Instance.play_amazing_sound();
	}
}
