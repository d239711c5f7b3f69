// Stand-in for the AdColony SDK (rewarded video ads): not the SDK. A configured zone always has a
// video, and showing it plays it at once: it is printed and OnVideoFinished is called.
using UnityEngine;

public class AdColony
{
	public delegate void VideoFinishedDelegate (bool ad_was_shown);
	public static VideoFinishedDelegate OnVideoFinished;
	static string[] zones = new string[0];

	public static void Configure (string app_version, string app_id, params string[] zone_ids) { zones = zone_ids; }
	public static bool IsVideoAvailable (string zone_id) { return System.Array.IndexOf (zones, zone_id) >= 0; }

	public static void ShowVideoAd (string zone_id) {
		Debug.Log ("AdColony: video ad played in zone " + zone_id);
		if (OnVideoFinished != null) OnVideoFinished (true);
	}
}
