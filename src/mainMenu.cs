/*
 * Runs the main menu. Start sizes the background, keeps the screen awake, restores normal time
 * scale and sets up the ad and offer plugins. Each frame, OnGUI draws buttons that load scenes,
 * show ads or open the store page. Pressing Escape in Update flips showWindow, which OnGUI uses to
 * slide the exit popup in or out, and exitPop draws that popup's buttons. A finished rewarded
 * video adds one gem to the saved tGems count.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {


	public GUIStyle emptyStyle;
	public GUIStyle showStyle;
	public GUIStyle moreStyle;
	public GUIStyle rateStyle;
	public GUIStyle exitStyle;
	public GUIStyle infoStyle;
	
	public Texture2D loadingBTx;



	bool loadingB;

	
	AudioPlayer player;

	public GUITexture bg;
	public GUIStyle buttonbg;
	public Rect bgR;

	public string[] lines1;

	bool showWindow;

	string currentAK = "YOUR_APP_KEY"; //app key
	string currentAS = "YOUR_APP_SECRET"; //app secret

	
	/// <summary>
	/// xOffset starts off-screen to the left, and OnGUI rebuilds this rect from it every frame.
	/// </summary>
	Rect windowRect = new Rect(Screen.width / 2 - 150, 100f, 300, 200);
	float xOffset = -300;

	void Start()
	{

		player = GameObject.Find ("AudioPlayer").GetComponent<AudioPlayer>();


		// The inset spans the full screen and is shifted half a screen left and down from the
		// texture's anchor.
		bgR.width = Screen.width;
		bgR.height = Screen.height;
		bgR.x = -Screen.width / 2;
		bgR.y = -Screen.height / 2;


		bg.pixelInset = bgR;

		Screen.sleepTimeout = SleepTimeout.NeverSleep; //screen will not sleep allwayes

		Time.timeScale = 1; //set time scale to 1

		// Only the attach call depends on the platform; EnableLogging below runs on every
		// platform.
		if(Application.platform == RuntimePlatform.Android)
			AndroidJNI.AttachCurrentThread();


			TapjoyPlugin.EnableLogging(true);
			if(Application.platform == RuntimePlatform.Android)
				TapjoyPlugin.RequestTapjoyConnect ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");


		//Adcolony
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");
		TapjoyPlugin.GetTapPoints();


		StartCoroutine("checkAds");

		
		//Presage
		WPresage.Initialize();
		
	}

	void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log("Adcolony On Video Finished");
		AdMediator.setLastAdTime();
		// Gives one gem per finished video whether or not ad_was_shown is true.
		PlayerPrefs.SetInt("tGems" , PlayerPrefs.GetInt("tGems") + 1);

	}
	void Update()
	{

		// GetKeyUp fires once per release, so each Escape press toggles the popup once.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			showWindow = !showWindow;
		}
	}

	void OnGUI()
	{
		// These are floats so that divisions like width / 3 keep their fractions instead of
		// truncating.
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

	
		//Buttons

		//one player button
		if (GUI.Button(new Rect(screenWidth / (5.56f) , screenHeight / (1.64f), screenWidth / (2.5f) , screenHeight / (6.31f) ), "",emptyStyle))
		{
			Application.LoadLevel ("gamePlay");
			player.playSound("button");
			// This makes OnGUI draw the loading texture at the centre of the screen.
			loadingB = true;
		}

		//more game button
		if( GUI.Button(new Rect(screenWidth / 4.64f , screenHeight / 1.25f ,screenWidth / 3.14f , screenHeight / 11.87f  ),"" , emptyStyle) )
		{
			WPresage.AdToServe("interstitial", new WHandlerImpl());
			AdMediator.showInterstitial();


			player.playSound("button");
		}



		//continue button
		if(GUI.Button(new Rect(screenWidth / 6.35f , screenHeight / 1.89f ,screenWidth / (2.23f), screenHeight / 15.23f   ), "" , emptyStyle))
		{
			
			// When no video is ready, the button falls back to interstitials.
			if (AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"))
			{
				AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
			}
			else 
			{
				Debug.Log("Adcolony video not available");
				WPresage.AdToServe("interstitial", new WHandlerImpl());
				AdMediator.showInterstitial();
			}
		}



		
		//Missions button
		GUI.skin.button.fontSize = 25;
		GUI.skin.button.fontStyle = FontStyle.Bold;
		// The font size and bold style set above stay on the shared skin, so Rate Us is drawn with
		// them too.
		if(GUI.Button(new Rect(screenWidth / 1.58f , screenHeight / 1.09f ,screenWidth / 3 , screenHeight / 16   ), "Missions"))
		{
			Application.LoadLevel("missions");
			player.playSound("button");
		}
		
		//Rate Us Button
		
		if(GUI.Button(new Rect(screenWidth / 4.4f , screenHeight / 1.09f ,screenWidth / 3 , screenHeight / 16   ), "Rate Us"))
		{
			Application.OpenURL ("market://details?id=temple.home.run");
			player.playSound("button");
		}



		//EXIT POPUP
		if (showWindow)
		{
			// A lerp factor of deltaTime * 5 closes about 8% of the remaining gap per frame at 60
			// fps, easing toward a centred x for the 320-wide window.
			xOffset = Mathf.Lerp(xOffset, (Screen.width / 2 - 160), Time.deltaTime * 5);
			windowRect = new Rect(xOffset, 100f, 320, 250);
			windowRect = GUI.Window(0, windowRect, exitPop, "");
		}
		
		else
		{
			xOffset = Mathf.Lerp(xOffset, -300, Time.deltaTime * 5);
			windowRect = new Rect(xOffset, 100f, 320, 250);
			// The popup keeps drawing while it slides out and stops once xOffset drops to -250 or
			// below.
			if (xOffset > -250)
				windowRect = GUI.Window(0, windowRect, exitPop, "");
		}


		if(loadingB)
		{
			GUI.DrawTexture(new Rect(screenWidth / 2 - 50 , screenHeight / 2 - 50 , 100, 100), loadingBTx);
		}
	}
	
	
	
	
	void exitPop(int windowID)
	{
		// The button rects are fractions of the 320x250 window set in OnGUI.
		float w = windowRect.width;
		float h = windowRect.height;
		
		//MORE GAME
		if (GUI.Button(new Rect(w / 25, h / 15, w / 1.09f, h / 2), "",moreStyle))
		{
			WPresage.AdToServe("interstitial", new WHandlerImpl());
			AdMediator.showInterstitial();

			player.playSound("button");
		}
		
		
		if (GUI.Button(new Rect(w / 17f, h / 1.4f, w / 2.6f, h / 5), "",rateStyle))
		{
			Application.OpenURL ("market://details?id=temple.home.run");
			player.playSound("button");

		}

		
		if (GUI.Button(new Rect(w / 1.8f, h / 1.4f, w / 2.6f, h / 5), "",exitStyle))
		{
			player.playSound("button");
			// Quit has no effect when running in the editor.
			Application.Quit();
			
		}
		
	}

}
