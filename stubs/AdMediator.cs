// Stand-in for AdMediator, the interstitial mediation across the ad networks: not the SDK.
using UnityEngine;

public class AdMediator
{
	internal static float lastAdTime;

	public static void showInterstitial () { Debug.Log ("AdMediator: interstitial shown"); }
	public static void setLastAdTime () { lastAdTime = Time.time; }
}
