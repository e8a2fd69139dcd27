// Stand-in for the Heyzap ads SDK, which can't be had here: fetch makes an ad available for its tag, show
// prints and uses it up. Without FLAG_DISABLE_AUTOMATIC_FETCHING, start fetches the default tag itself.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;
	public static void start (string publisher_id, int flags) {
		Debug.Log("Heyzap: started for " + publisher_id);
		if ((flags & FLAG_DISABLE_AUTOMATIC_FETCHING) == 0) HZInterstitialAd.fetch("default");
	}
}

public static class HZInterstitialAd {
	static HashSet<string> available = new HashSet<string>();
	public static void fetch (string tag) {
		Debug.Log("Heyzap: fetched " + tag);
		available.Add(tag);
	}
	public static bool isAvailable (string tag) { return available.Contains(tag); }
	public static void show (string tag) {
		Debug.Log("Heyzap: show " + tag);
		available.Remove(tag);
	}
}
