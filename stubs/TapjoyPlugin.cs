// Stand-in for the Tapjoy SDK (offer wall and its currency): not the SDK. It prints what is asked.
// Nothing is earned here, so a balance asked for never comes back; an earned amount reaches
// diamond.CurrencyEarned as the SDK's message to the object (the example host's send command).
using UnityEngine;

public class TapjoyPlugin
{
	public static void EnableLogging (bool enable) { Debug.Log ("Tapjoy: logging " + enable); }
	public static void RequestTapjoyConnect (string appID, string secretKey) { Debug.Log ("Tapjoy: connect " + appID); }
	public static void ShowOffers () { Debug.Log ("Tapjoy: offer wall shown"); }
	public static void GetTapPoints () { }
}
