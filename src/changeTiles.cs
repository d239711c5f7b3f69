/*
 * Runs a runner level's session: a tap-to-start screen, a pause menu and a death summary drawn
 * with immediate-mode GUI, plus a timer that cycles the csTempleRun component's tile and scenery
 * prefabs through grass, snow and mud sets. Update advances the run timers only while the run is
 * started and unpaused. It flips the hurdle flag on its own interval and swaps prefab sets when
 * the theme timer expires. OnGUI freezes time through Time.timeScale on the start and pause
 * screens. Nothing in this class sets isDead, so the death screen depends on whatever sets that
 * public flag.
 */
using UnityEngine;

public class changeTiles : MonoBehaviour {
	public float x;
	public float y;
	public float w;
	public float h;
	
	public GUIStyle emptyStyle;
	public GUIStyle buttonStyle;
	public GUIStyle levelStyle;
	public GUIStyle xpStyle;
	public GUIStyle rateStyle;
	public string T0 = "I-Tile";public string T1 = "I-Tile-Broken";public string T2 = "I-Tile-HalfBroken";
	public string T3 = "I-Tile-Jump"; public string T4 = "I-Tile-Duck"; public string T5 = "L-Tile"; public string T6 = "I-Tile-Broken";
		public string T7 = "Archway"; public string T8 = "Tree"; public string T9 = "Stone";
	public bool isPause;
	public bool isDead;
	public bool isGo;
	public Texture isgoTx;
	public Font font;
	
	
	private float coins;
	private float meters;
	//Variables---
	public string _______________ =  "______________"; 
	public int objectsTime = 60;
	
	public GameObject[] GrassObjects;
	public GameObject[] SnowObjects;
	public GameObject[] MudObjects;
	
	private csTempleRun manager;
	
	private objects CurrentObjects = objects.grass;
	
	private enum objects { grass = 1, snow = 2, mud = 3 };
	
	private int changeTime;
	public float currentTime;
	
	public int hurdleTime = 5;
	
	public bool hurdle;
	
	/// <summary>
	/// Starts true so the first Update applies a prefab set at once instead of waiting a full
	/// objectsTime interval.
	/// </summary>
	private bool forceChange = true; 
	
	private float cHurdleTime;
	
	private bool showWindow;
	/// <summary>
	/// Limits the rating window to one appearance per loaded scene.
	/// </summary>
	private bool windowshowed;
	/// <summary>
	/// Guards the one-time XP award and interstitial on death, since OnGUI runs several times per
	/// frame.
	/// </summary>
	private bool showAds;
	
	private Rect windowRect = new Rect (Screen.width/2-150, 100, 300, 200);
	
	private float xOffset = -300.0f;
	
	
	// Use this for initialization
	void  Start (){
		isGo = false;
		manager = GetComponent<csTempleRun>();
		
		// Copied once, so changing objectsTime after Start does not change the theme interval.
		changeTime = objectsTime;
		currentTime = 0.0f;
		
		// Int Random.Range excludes its upper bound, so this gives 1 or 2 (grass or snow).
		// forceChange then advances it on the first Update, so play opens on snow or mud.
		CurrentObjects = (objects)Random.Range(1, 3);
		
		// Snapshot of the level at scene start; OnGUI compares against it to detect a level-up
		// earned during this run.
		PlayerPrefs.SetInt("actual_xp_level" , PlayerPrefs.GetInt("xpLevel"));


		WPresage.Initialize();

	}

	/// <summary>
	/// Requests an interstitial through both ad calls; it is used on pausing, on death and when the
	/// app resumes.
	/// </summary>
	private void serveInterstitial(){

		WPresage.AdToServe("interstitial", new WHandlerImpl());
		AdMediator.showInterstitial();

	}


	/// <summary>
	/// Captured once when the component is created; the death-screen layout divides these, e.g. sw
	/// = 1280 puts the box left edge at 1280/5.07 ≈ 252.
	/// </summary>
	private float sw = Screen.width;
	private float sh = Screen.height;
	public string sst = "Deactive";
	
	// Update is called once per frame
	void  Update (){
		if(isDead){
			// Eases the shown XP toward the stored value, closing about 3*deltaTime of the gap
			// each frame, so the percentage counts up.
			cxp = Mathf.Lerp(cxp, PlayerPrefs.GetFloat("xpPoints"), Time.deltaTime * 3);
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(isDead){
				Time.timeScale = 1.0f;
				// XP of 100 or more is cleared before leaving, the same rule both death-screen
				// buttons apply.
				if(PlayerPrefs.GetFloat("xpPoints") >= 100){
					PlayerPrefs.SetFloat("xpPoints", 0);
				}
				Application.LoadLevel(0);
			}else{
				if(isPause){
					isPause = false;
					// OnGUI holds timeScale at 0 while isPause is set, so clearing it and
					// restoring 1 resumes play directly.
					Time.timeScale = 1.0f;	
				}else{
					isPause = true;	

					serveInterstitial();

				}
			}
		}
		
		// Both timers count only during active play, so the start screen and the pause menu do not
		// use up theme or hurdle time.
		if(!isPause && isGo){
			currentTime += Time.deltaTime;
			cHurdleTime += Time.deltaTime;
		}
		
		// Flips hurdle every hurdleTime seconds of play; with the default 5 it is on for 5 s, then
		// off for 5 s.
		if(cHurdleTime > hurdleTime){
			cHurdleTime = 0.0f;
			if(hurdle == true){
				hurdle = false;
			}else{
				hurdle = true;	
			}
		}
		
		// Each expiry advances the cycle grass→snow→mud→grass; CurrentObjects always names the set
		// just applied.
		if(currentTime > changeTime || forceChange){
			forceChange = false;
			
			
			// Bridge and non-bridge slots take the same indices 0–5, and indices 6 to 9 fill the
			// rest, so each set array needs at least 10 elements or indexing throws.
			if(CurrentObjects == objects.grass){
				currentTime = 0.0f;
				CurrentObjects = objects.snow;
				
				//NON-BRIDGE ORDER
				manager.m_ITile = SnowObjects[0];
				manager.m_ITileBroken = SnowObjects[1];
				manager.m_ITileBrokenHalf = SnowObjects[2];
				manager.m_ITile_ObstacleJump = SnowObjects[3];
				manager.m_ITile_ObstacleDuck = SnowObjects[4];
				manager.m_LTile = SnowObjects[5];
				
				//BRIDGE ORDER
				manager.m_Bridge_ITile = SnowObjects[0];
				manager.m_Bridge_ITileBroken = SnowObjects[1];
				manager.m_Bridge_ITileBrokenHalf = SnowObjects[2];
				manager.m_Bridge_ITile_ObstacleJump = SnowObjects[3];
				manager.m_Bridge_ITile_ObstacleDuck = SnowObjects[4];
				manager.m_Bridge_LTile = SnowObjects[5];
				
				manager.m_Bridge2Stone_ITile = SnowObjects[6];
				
				manager.m_Arch = SnowObjects[7];
				manager.m_Tree = SnowObjects[8];
				
				// Rock, ruin and column slots reuse only elements 8 and 9.
				manager.m_Rock1 = SnowObjects[8];
				manager.m_Rock2 = SnowObjects[9];
				manager.m_Rock3 = SnowObjects[8];
				manager.m_Rock4 = SnowObjects[8];
				manager.m_Ruin1 = SnowObjects[8];
				manager.m_Ruin2 = SnowObjects[9];
				manager.m_Column = SnowObjects[8];
				
			}else if(CurrentObjects == objects.snow){
				currentTime = 0.0f;
				CurrentObjects = objects.mud;
				
				//NON-BRIDGE ORDER
				manager.m_ITile = MudObjects[0];
				manager.m_ITileBroken = MudObjects[1];
				manager.m_ITileBrokenHalf = MudObjects[2];
				manager.m_ITile_ObstacleJump = MudObjects[3];
				manager.m_ITile_ObstacleDuck = MudObjects[4];
				manager.m_LTile = MudObjects[5];
				
				//BRIDGE ORDER
				manager.m_Bridge_ITile = MudObjects[0];
				manager.m_Bridge_ITileBroken = MudObjects[1];
				manager.m_Bridge_ITileBrokenHalf = MudObjects[2];
				manager.m_Bridge_ITile_ObstacleJump = MudObjects[3];
				manager.m_Bridge_ITile_ObstacleDuck = MudObjects[4];
				manager.m_Bridge_LTile = MudObjects[5];
				
				manager.m_Bridge2Stone_ITile = MudObjects[6];
				
				manager.m_Arch = MudObjects[7];
				manager.m_Tree = MudObjects[8];
				
				manager.m_Rock1 = MudObjects[8];
				manager.m_Rock2 = MudObjects[9];
				manager.m_Rock3 = MudObjects[8];
				manager.m_Rock4 = MudObjects[8];
				manager.m_Ruin1 = MudObjects[8];
				manager.m_Ruin2 = MudObjects[9];
				manager.m_Column = MudObjects[8];
				
			}else if(CurrentObjects == objects.mud){
				currentTime = 0.0f;
				CurrentObjects = objects.grass;
				
				//NON-BRIDGE ORDER
				manager.m_ITile = GrassObjects[0];
				manager.m_ITileBroken = GrassObjects[1];
				manager.m_ITileBrokenHalf = GrassObjects[2];
				manager.m_ITile_ObstacleJump = GrassObjects[3];
				manager.m_ITile_ObstacleDuck = GrassObjects[4];
				manager.m_LTile = GrassObjects[5];
				
				//BRIDGE ORDER
				manager.m_Bridge_ITile = GrassObjects[0];
				manager.m_Bridge_ITileBroken = GrassObjects[1];
				manager.m_Bridge_ITileBrokenHalf = GrassObjects[2];
				manager.m_Bridge_ITile_ObstacleJump = GrassObjects[3];
				manager.m_Bridge_ITile_ObstacleDuck = GrassObjects[4];
				manager.m_Bridge_LTile = GrassObjects[5];
				
				manager.m_Bridge2Stone_ITile = GrassObjects[6];
				
				manager.m_Arch = GrassObjects[7];
				manager.m_Tree = GrassObjects[8];
				
				manager.m_Rock1 = GrassObjects[8];
				manager.m_Rock2 = GrassObjects[9];
				manager.m_Rock3 = GrassObjects[8];
				manager.m_Rock4 = GrassObjects[8];
				manager.m_Ruin1 = GrassObjects[8];
				manager.m_Ruin2 = GrassObjects[9];
				manager.m_Column = GrassObjects[8];
				
			}
		}
		
		
	}
    float cxp;
	
	void  OnGUI (){

		xOffset = Mathf.Lerp(xOffset, Screen.width/2 - 160, Time.deltaTime * 5);
		
		// Reset on every call so the rating window always covers the full screen, whatever
		// rectangle GUI.Window returned.
		windowRect = new Rect (0, 0, Screen.width, Screen.height);
		
		if(showWindow){
			windowRect = GUI.Window(0, windowRect, ratePop, string.Empty, rateStyle); 
		}
		
		

		GUI.skin.label.font = font;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		if(!isGo && !isPause){
			Time.timeScale = 0.0f;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), isgoTx);
			// Full-screen button with an empty style, so a tap anywhere starts the run and
			// restores normal time.
			if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, emptyStyle)){
				isGo = true;
				Time.timeScale = 1.0f;
			}
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/2, 300, 50), "Tap To Start");
		}
		
		if(isPause){
			Time.timeScale = 0.0f;
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), isgoTx);
			GUI.Label(new Rect (Screen.width/2 - 150, Screen.height/2 - 150, 300, 50), "Game Paused");
			
			
			if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2-100, 200, 50), "Resume", buttonStyle)){
				isPause = false;
				// Clearing isGo sends Resume back through the tap-to-start screen, which keeps
				// time frozen until the next tap.
				isGo = false;
				Time.timeScale = 1.0f;
			}
			if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2-40, 200, 50), "Restart", buttonStyle)){
				isPause = false;
				Time.timeScale = 1.0f;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2+20, 200, 50), "Main Menu", buttonStyle)){
				isPause = false;
				Time.timeScale = 1.0f;
				Application.LoadLevel(0);
			}
		}
		
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		
		if(isDead){
			if(!showAds){
				showAds = true;
				
				// Awards XP before the level check below, so a level gained from this run can
				// trigger the rating window.
				GetComponent<xpPoints>().setXp();
				
				serveInterstitial();

			}
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), manager.m_LOGO);
			
			GUI.Box(new Rect(sw/5.07f, sh/2.64f, sw/1.63f, sh/13.3f), "XP Level: " + PlayerPrefs.GetInt("xpLevel").ToString(), levelStyle);
			
			GUI.Box(new Rect(sw/5.07f, sh/2.24f, sw/1.63f, sh/13.3f), "XP Points: " + Mathf.RoundToInt(cxp) + "%", xpStyle);
			
			
			// Fires once when the stored level exceeds the start-of-scene snapshot. Updating the
			// snapshot keeps a later scene load from showing the window again for the same level.
			if(PlayerPrefs.GetInt("xpLevel") > PlayerPrefs.GetInt("actual_xp_level") && !windowshowed){
				showWindow = true;
				windowshowed = true;
				PlayerPrefs.SetInt("actual_xp_level" , PlayerPrefs.GetInt("xpLevel"));
			}
			
			GUI.Label(new Rect((Screen.width/2)-((Screen.width/1.5f)/2) , 180, Screen.width/1.5f, 40), "Distance: " + manager.m_distanceRunBest);
            GUI.Label(new Rect((Screen.width / 2) - ((Screen.width / 1.5f) / 2), 210, Screen.width / 1.5f, 40), "Coins: " + manager.m_coinsCollected);
			
			GUI.Label(new Rect((Screen.width/2)-((Screen.width/1.5f)/2) , 240, Screen.width/1.5f, 40), "Best Distance: " + PlayerPrefs.GetInt("bestDistance"));
			GUI.Label(new Rect((Screen.width/2)-((Screen.width/1.5f)/2) , 270, Screen.width/1.5f, 40), "Total Coins: " + PlayerPrefs.GetInt("coins"));
			
			
			// Invisible buttons sized as screen fractions over the m_LOGO texture; this one
			// reloads the current scene and the next returns to scene 0.
			if(GUI.Button(new Rect(sw/5.17f, sh/1.79f, sw/1.51f, sh/4.41f), string.Empty, emptyStyle)){
				if(PlayerPrefs.GetFloat("xpPoints") >= 100){
					PlayerPrefs.SetFloat("xpPoints", 0);
				}
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(sw/3.22f, sh/1.23f, sw/2.62f, sh/11.51f), string.Empty, emptyStyle)){
				if(PlayerPrefs.GetFloat("xpPoints") >= 100){
					PlayerPrefs.SetFloat("xpPoints", 0);
				}
				Application.LoadLevel(0);
			}
		}else if(isGo && !isPause){
			// In-run HUD, shown only while playing and not dead.
			GUI.Label(new Rect(5, 80, 300, 40), "Distance: " + manager.m_distanceRun);
            GUI.Label(new Rect(5, 110, 300, 40), "Coins: " + manager.m_coinsCollected);
			
		}
	}
	
	void ratePop(int windowID){
		
		float w = windowRect.width;
		float h = windowRect.height;
		
		// Font size and style are set on the shared GUI.skin and stay in effect for later GUI
		// drawing.
		GUI.skin.button.fontSize = 34;
		
		GUI.Label(new Rect(0, (Screen.height/2)-30, w, 120), "Congrats on leveling up! Enjoying Temple Home Run? Give us a rating and let us know!");

        
		
		GUI.skin.button.fontSize = 22;
		
		GUI.skin.button.fontStyle = FontStyle.Bold;
		if(GUI.Button(new Rect(10, h/1.2f, w/4, h/8), "Rate")){
			Application.OpenURL("market://details?id=com.example.app");
		}
		
		if(GUI.Button(new Rect(w/2.1f, h/1.2f, w/2, h/8), "Not Right Now")){
			showWindow = false;
		}
	}
	
	void OnApplicationPause(bool paused){
		Debug.Log("OnApplicationPause");
		// Serves an interstitial only when the app returns from the background, not when it
		// leaves.
		if(!paused){
			serveInterstitial();
		}	
	}
}
