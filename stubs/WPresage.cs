// Stand-in for the Presage SDK (interstitial ads): not the SDK. It prints what is asked.
using UnityEngine;

public class WPresage
{
	//the game's handler of Presage's ad events; none is called here
	public interface IADHandler { }

	public static void Initialize () { Debug.Log ("Presage: initialized"); }
	public static void AdToServe (string type, IADHandler handler) { Debug.Log ("Presage: ad to serve: " + type); }
}
