/*
 * At start, downloads a short text descriptor. If the descriptor enables a popup whose id differs
 * from the last one the player closed, it downloads the named image and shows it in a centred
 * window. Closing with Escape or the corner button saves that id so it is not shown again.
 * Clicking the image also saves the id, then opens either a store page for the given bundle or an
 * http/https link.
 */
using UnityEngine;
using System;
using System.Collections;

public class adsPopup : MonoBehaviour {
	
	public string adsURL = "http://promo.example/motobikeracing/popup.txt";
	string appURL = "market://details?id=";
	string urlType = string.Empty;
	
	string imgURL = "http://promo.example/motobikeracing/";
	
	public GUISkin skin;
	
	bool adStatus;
	int popupID;
	string appBundle;
	string imgName;
	
	public Texture2D image;
	/// <summary>
	/// Static, so it is shared by all instances; it is true while the popup image is ready and
	/// showing.
	/// </summary>
	public static bool PoPactive = false;
	
	bool imgDone;
	
	public GUIStyle exitStyle;
	
	Rect windowRect;
	
	int disableID;
	
	AudioPlayer audioPlayer;

	void  Start ()
	{
		
		if (audioPlayer == null)
			audioPlayer = GameObject.Find ("AudioPlayer").GetComponent<AudioPlayer> ();

		if (PlayerPrefs.HasKey("adID")==false)
			PlayerPrefs.SetInt("adID", 0);
											// disableID is the id of the popup the player last
											// closed or clicked.
											disableID = PlayerPrefs.GetInt ("adID");
		StartCoroutine ("getting");
		
		imgDone=false;
		
		// Placeholder texture; LoadImageIntoTexture later replaces its contents and size with the
		// downloaded image.
		image = new Texture2D(200,200,TextureFormat.DXT5,false);
		
		
	}
	
	
	
	/// <summary>
	/// Expected descriptor lines: 0 is "true" or "false" to enable the popup, 1 is the popup id, 2
	/// is the image file name appended to imgURL, 3 is a bundle id or web link, and 4 is "internal"
	/// or "external".
	/// </summary>
	IEnumerator getting()
	{
		
		// Start a download of the given URL
		WWW www = new WWW (adsURL);
		
		// Wait for download to complete
		yield return www;
		
		if (www.isDone) {
			// response received
			
			if (!string.IsNullOrEmpty (www.error)) {
				// error
				
				print ("URL Not Found \nPossibly No Internet Connectivity!");
				
			
				
			} else {
				
				//collecting data
				
				string s = www.text;
				
				string[] lines = s.Split ('\n');
				
				// With fewer than two lines, adStatus keeps its default false and nothing is
				// shown. Text that bool.Parse or int.Parse cannot read throws, which ends the
				// coroutine.
				if (lines.Length > 1) {
					adStatus = bool.Parse (lines [0]);
				}
				
				if(adStatus)
				{
					popupID = int.Parse (lines [1]);
					
					// A matching id means the player already closed this popup, so nothing further
					// is downloaded.
					if(popupID!=disableID)
					{
						imgName = lines [2];
						appBundle = lines [3];
						urlType = lines [4];
						
						// Start a download of the given URL
						WWW img = new WWW (imgURL+imgName);
		
						// Wait for download to complete
						yield return img;
		
						if(img.isDone)						
						{
							// The window starts drawing once imgDone is set in the same step.
							PoPactive = true;
							imgDone=true;
							img.LoadImageIntoTexture (image);
						}
						
						
					}
				}
			}
		}
	}
	
	void  OnGUI ()
	{
		
		// Escape closes the popup the same way the corner button does.
		if (Input.GetKeyUp (KeyCode.Escape)&&PoPactive) {
			PlayerPrefs.SetInt("adID",popupID);
			adStatus = false;
			imgDone=false;
			PoPactive = false;
			audioPlayer.playSound("button");
		}
		
		
		
		// The window is centred and is two thirds of the screen in each dimension. For example, a
		// 1200x900 screen gives an 800x600 window at (200,150).
		windowRect = new Rect (
                Screen.width / 2 - Screen.width / 1.5f / 2, //x
                Screen.height / 2 - Screen.height / 1.5f / 2, //y
                Screen.width / 1.5f, //width
                Screen.height / 1.5f //height
      );
      
      GUI.skin = skin;
      
		if (imgDone) {
			GUI.Window (0,
             windowRect, //rect
             dataWindow, //window method
             string.Empty //Title
      );
      
      }
      
			
	}
	
	
	/// <summary>
	/// Window callback with coordinates relative to the window. The corner button is drawn before
	/// the full-window button, so on a click in the corner it uses the mouse event first and the
	/// later button does not fire.
	/// </summary>
	void dataWindow( int windowID ) {
		
		GUI.DrawTexture (new Rect (0,
                0,
                windowRect.width,
                windowRect.height), image);
                
     if (GUI.Button (new Rect (windowRect.width-40,//x
                0,//y
                40,//width
                40),//height
                string.Empty,exitStyle)) {
			PlayerPrefs.SetInt("adID",popupID);
			adStatus = false;
			imgDone=false;
			PoPactive = false;
			audioPlayer.playSound("button");
		}
		
		
		if (GUI.Button (new Rect (0,//x
                0,//y
                windowRect.width,//width
                windowRect.height),//height
                string.Empty)) {
			audioPlayer.playSound("button");
			adStatus = false;
			imgDone=false;
			PoPactive = false;
			PlayerPrefs.SetInt("adID",popupID);
			
			string url = string.Empty;
			
			// "internal" opens the store link built from appURL and the bundle id. "external"
			// opens appBundle only if it parses as an absolute http or https URI. Any other type
			// opens nothing, but the popup is still closed.
			if(urlType=="internal")
			{
				url = appURL+appBundle; 
				
				Application.OpenURL(url);
				
			}
			
			
			else if(urlType=="external")
			{
				url = appBundle; 
				
				Uri webUri;
				if (Uri.TryCreate (url, UriKind.Absolute, out webUri)
				    && (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
					Application.OpenURL(webUri.AbsoluteUri); 
				
			}
			
			
			
		}
      
      }
		
}
