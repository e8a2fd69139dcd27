// Stand-in for the Google Analytics v3 plug-in, which can't be reached here: it only prints that the session started.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession () {
		print("Analytics: session started");
	}
}
