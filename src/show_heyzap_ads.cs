/*
 * Starts the ad SDK with automatic fetching off, so the default interstitial is fetched manually
 * half a second after startup, each scene load and each show attempt.
 */
using UnityEngine;

public class show_heyzap_ads : MonoBehaviour {

	// Use this for initialization
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
		Invoke("fetch_ad",0.5f);
	}
	void OnLevelWasLoaded(int level) {
        Invoke("fetch_ad", 0.5f);
		
    }
	public void show_start_app_ad()
	{
		if(HZInterstitialAd.isAvailable("default"))
        {
			HZInterstitialAd.show("default");
				
		}
		else
		{
			// Falls back to show_ins_ad; without DontRequireReceiver, Unity logs an error if
			// nothing handles it.
			gameObject.SendMessage("show_ins_ad");
		}
		Invoke("fetch_ad",0.5f);
	}
	public void fetch_ad()
	{
		HZInterstitialAd.fetch("default");
	}
	
}
