/*
 * Shared sound player. Instance goes through the Singleton lookup, and Start adds an AudioSource
 * and loads each clip from Resources. Each play method fires its clip with PlayOneShot unless
 * GameManager.isSoundMute is set. show_ads counts its calls and sends messages to the
 * ads_obj-tagged object found at Start.
 */
using UnityEngine;
/**
* it contain click sound for menu items , kick sound 
* on character attack , punch sound  on character attack, and screach sound on car crashing
**/
public class sound_manager : Singleton<sound_manager> {
	
	public AudioClip click_sound;
	public AudioClip punch_sound;
	public AudioClip kick_sound;
	public AudioClip car_destroy;
	public AudioClip amazing_1;
	public AudioClip amazing_2;
	public AudioClip amazing_3;
	public AudioClip accident_sound;
	public AudioClip laugh_sound;
	GameObject ads_obj;
	int counter;
	/// <summary>
	/// Casts the base mInstance to this type; the setter writes the same static field.
	/// </summary>
	public static sound_manager Instance
	{
		get { return mInstance as sound_manager; }
		set {mInstance=value as sound_manager; }
	}
	
	// Use this for initialization
	void Start () {
		
		// The audio shortcut in every play method finds the AudioSource added here.
		gameObject.AddComponent<AudioSource>();
		
		// Resources.Load returns null when no asset has that name, and the as cast then leaves the
		// field null.
		click_sound=Resources.Load("fx_button") as AudioClip;
		kick_sound=Resources.Load("fx_kick") as AudioClip;
		punch_sound=Resources.Load("fx_punch") as AudioClip;
		car_destroy=Resources.Load("fx_cardestroy") as AudioClip;
		amazing_1=Resources.Load("fx_amazing_1") as AudioClip;
		amazing_2=Resources.Load("fx_amazing_2") as AudioClip;
		amazing_3=Resources.Load("fx_amazing_3") as AudioClip;
		accident_sound=Resources.Load("fx_accident") as AudioClip;
		laugh_sound=Resources.Load("fx_laugh") as AudioClip;
		
		// ads_obj stays null when no object has the tag, and show_ads then only counts.
		if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		counter=0;

	}
	
	public void play_click_sound(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(click_sound);
	}
	
	public void play_kick_sound(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(kick_sound);
	}
	
	public void play_punch_sound(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(punch_sound);
	}
	public void play_cardestroy(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(car_destroy);
	}
	
	public void play_amazing_sound(){
		
		if(GameManager.isSoundMute==false){
		// Range(1,4) gives 1 to 3, one for each amazing sound.
		int temp=Random.Range(1,4);
		if(temp==1)
		audio.PlayOneShot(amazing_1);
		else if(temp==2)
		audio.PlayOneShot(amazing_2);
		else if(temp==3)
		audio.PlayOneShot(amazing_3);
		}
	}
	
	public void play_accident_sound(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(accident_sound);
	}
	public void play_laugh_sound(){
		if(GameManager.isSoundMute==false)
		audio.PlayOneShot(laugh_sound);
	}
	public void show_ads(){
		// counter is never reset, so the first two calls send ShowInterstitial and every call from
		// the third on sends show_start_app_ad.
		counter++;
		if(ads_obj!=null)
			if(counter>=3)
				ads_obj.SendMessage("show_start_app_ad", SendMessageOptions.DontRequireReceiver);	
			else
			{
				ads_obj.SendMessage("ShowInterstitial");	
				print("its ben called");
			}
	}
}
