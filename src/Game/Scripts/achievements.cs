/*
 * Tracks sixteen achievements saved as "ach0" to "ach15" string flags in PlayerPrefs. Outside
 * scene 0, each LateUpdate compares the counters of TheRunner's csTempleRun against fixed
 * thresholds. On the first unlock of an achievement it sets the flag, plays a sound and shows that
 * achievement's name in a bottom banner until removePop hides it.
 */
using UnityEngine;

public class achievements : MonoBehaviour {
	
	public bool debug = false;
	public bool show= false;
	public bool sound = false;
	public GUISkin skin;
	public GUIStyle noty;
	public int notyNum;
	public int n;
	public bool renew= false;
	
	csTempleRun runner;
	float shownTime;
	
	/// <summary>
	/// Array indices are the achievement numbers used in the PlayerPrefs keys, so the name order in
	/// Start must match the numbered checks in LateUpdate.
	/// </summary>
	string[] achStatus = new string[16];
	string[] achName = new string[16];
	public bool[] achBool = new bool[16];
	
	void Start ()
	{
		runner = GameObject.Find("TheRunner").GetComponent<csTempleRun>();
		n=0;
		
		achName[n]= "First Time Play";
		n++;
			achName[n]= "Collect Your First 40 Gems";
			n++;
			achName[n]= "Run 200 Meters";
			n++;
		achName[n]= "Make 500 Score In Single Run";
		n++;
			achName[n]= "Jump 50 Times In Total";
			n++;
			achName[n]= "Jump 200 Times In Total";
			n++;
		achName[n]= "Run 400 Meters";
		n++;
		achName[n]= "Collect 50 Gems In Single Run";
		n++;
			achName[n]= "Jump 500 Times In Total";
			n++;
			achName[n]= "Slide 600 Times Total";
			n++;
			achName[n]= "Jump 1000 Times In Total";
			n++;
		achName[n]= "Collect First 100 Gems";
		n++;
		achName[n]= "Make 1000 Score";
		n++;
		achName[n]= "Collect Your First 1000 Gems";
		n++;
		achName[n]= "Collect 200 Gems";
		n++;
		achName[n]= "Run 500 Meters";
		
		
		n=0;
		
		// renew rewrites every flag to "false" and zeroes the jumping and sliding counters; while
		// renew is set, sendAch unlocks nothing.
		if(renew)
			createAch();
		
		show = false;

		if(!PlayerPrefs.HasKey("ach0"))
			createAch();

		else
			getAch();

		// Achievement 0 is unlocked on the first Start in any scene other than index 0.
		if(Application.loadedLevel!=0 && PlayerPrefs.GetString("ach0")=="false")
		{
			
			sendAch(0);
			
		}
		
		
	}
	
	void  getAch ()
	{
		
		for (int i = 0; i <= 15; i++) {
				achStatus [i] = PlayerPrefs.GetString ("ach" + i.ToString ());
				// createAch calls this after each key it writes. Parsing waits until ach15 exists,
				// because a missing key reads back as an empty string, which bool.Parse rejects.
				if (PlayerPrefs.HasKey ("ach15")) {
						achBool [i] = bool.Parse (achStatus [i]);
				}
		}
		
		
		
	}
	
	void  LateUpdate ()
	{
		if (Application.loadedLevel != 0) {
				// Each check reads the saved flag first, so an achievement is sent at most once
				// and skipped afterwards.
				if(PlayerPrefs.GetString("ach1")=="false"&&runner.m_coinsCollected>=40)
					sendAch(1);
				
					if(PlayerPrefs.GetString("ach2")=="false"&&runner.m_distanceRun>=200)
					sendAch(2);
				
				if(PlayerPrefs.GetString("ach3")=="false"&&runner.m_distanceRun*3>=500)
				sendAch(3);
				
				if(PlayerPrefs.GetString("ach4")=="false"&&runner.jumping>=50)
					sendAch(4);
				
				if(PlayerPrefs.GetString("ach5")=="false"&&runner.jumping>=200)
					sendAch(5);

			if(PlayerPrefs.GetString("ach6")=="false"&&runner.m_distanceRun>=400)
				sendAch(6);
			
			 if(PlayerPrefs.GetString("ach7")=="false"&&runner.m_coinsCollected>=50)
					sendAch(7);
					
			if(PlayerPrefs.GetString("ach8")=="false"&&runner.jumping>=500)
				sendAch(8);
			
			if(PlayerPrefs.GetString("ach9")=="false"&&runner.sliding>=600)
					sendAch(9);
			
			if(PlayerPrefs.GetString("ach10")=="false"&&runner.jumping>=1000)
				sendAch(10);
			
			// Achievements 11 and 13 compare the saved "coins" and "hScore" values instead of the
			// runner's fields.
			if(PlayerPrefs.GetString("ach11")=="false"&&PlayerPrefs.GetInt("coins")>=100)
					sendAch(11);
			
			if(PlayerPrefs.GetString("ach12")=="false"&&runner.m_distanceRun*3>=1000)
				sendAch(12);
			
			if(PlayerPrefs.GetString("ach13")=="false"&&PlayerPrefs.GetInt("hScore")>=25000)
				sendAch(13);
			
			if(PlayerPrefs.GetString("ach14")=="false"&&runner.m_coinsCollected>=200)
				sendAch(14);
			
			if(PlayerPrefs.GetString("ach15")=="false"&&runner.m_distanceRun>=500)
				sendAch(15);
			
		}
		
	}
	
	void createAch()
	{
		PlayerPrefs.SetInt("jumping", 0);
		PlayerPrefs.SetInt("sliding", 0);
		
		for (int i=0; i<=16; i++) {
			PlayerPrefs.SetString("ach"+i.ToString(), "false");
			getAch();
		}
	}
	
	void sendAch(int num)
	{
		
		// Nothing unlocks while renew is set, and a flag that is already "true" is not sent again.
		if(!renew)
		if(PlayerPrefs.GetString("ach"+num.ToString())=="false")
		{
			PlayerPrefs.SetString("ach"+num.ToString(), "true");
			getAch();
			
			// notyNum picks which name the banner shows, and the text colour is reset to white on
			// each unlock.
			notyNum = num;
			show = true;
			this.audio.Play();
			noty.normal.textColor = Color.white;
			
			
			
		}
	}
	
	void  OnGUI ()
	{
		
		// debug forces the banner on, sets timeScale to 0 and skips removePop, so the banner stays
		// shown.
		if (debug) {
				show = true;
			Time.timeScale = 0;
			
		}
		
		if (show) {

				// The banner is two thirds of the screen width, centred horizontally, 80 px above
				// the bottom and 70 px tall.
				GUI.Box (new Rect (
				Screen.width/2-Screen.width/1.5f/2,//x
				Screen.height-80,
				Screen.width/1.5f,//width
				70
		),
					achName[notyNum]		
		,noty);

		if(!debug)
		removePop();
		}
	
	}
	
	void removePop ()
	{
		
		
		// OnGUI can run several times per frame, and this adds deltaTime on every call, so the
		// threshold of 10 may be reached in less than 10 seconds.
		shownTime += Time.deltaTime;
		
		if (shownTime >= 10) {
				shownTime = 0;
				show = false;
			
		}
	}
	
	
}
