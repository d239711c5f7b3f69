/*
 * Draws the achievements screen as sixteen rows in a scroll view, each with a tick icon and a text
 * colour chosen by its saved "achN" flag. Start fills the names and, if flags exist, getAch parses
 * them and getStatus maps each flag to one of two icons and colours. OnGUI reads only those
 * prepared arrays, so the screen shows the flags as they stood at Start. Pressing Escape toggles
 * "menuN" and loads scene 0.
 */
using UnityEngine;


public class achievementsScene : MonoBehaviour {
			
	/// <summary>
	/// Scroll position, kept between OnGUI calls so the view stays where the player dragged it.
	/// </summary>
	Vector2 scrollViewVector = Vector2.zero;
	
	int achNum;
	
	/// <summary>
	/// Expected to hold two entries: index 0 for locked and index 1 for unlocked. achStyles follows
	/// the same layout.
	/// </summary>
	public Texture[] tickIcons ;
	/// <summary>
	/// Per-row icons chosen by getStatus; they stay null when no flags were loaded.
	/// </summary>
	Texture[] tickIcon= new Texture[16];

	string[] achStatus =new string[16];
	public bool[] achBool=new bool[16];
	/// <summary>
	/// Row i reads flag "ach"+i, so these names must keep the same order as the numbering in
	/// achievements.
	/// </summary>
	public string[] achName = new string[16];

	public Color[] achStyles;
	/// <summary>
	/// Per-row text colours. Without loaded flags they keep the default all-zero Color, which draws
	/// text fully transparent.
	/// </summary>
	Color[] achStyle = new Color[16];
	

	public Font font;
	public Texture2D back;
	public Texture2D titleBg;
	
	void Start ()
	{
		
	
		int i =0;
		
		achName[i]= "First Time Play";
		i++;
			achName[i]= "Collect Your First 40 Gems";
			i++;
			achName[i]= "Run 200 Meters";
			i++;
		achName[i]= "Make 500 Score In Single Run";
		i++;
			achName[i]= "Jump 50 Times In Total";
			i++;
			achName[i]= "Jump 200 Times In Total";
			i++;
		achName[i]= "Run 400 Meters";
		i++;
			achName[i]= "Collect 50 Gems In Single Run";
			i++;
			achName[i]= "Jump 500 Times In Total";
			i++;
			achName[i]= "Slide 600 Times Total";
			i++;
			achName[i]= "Jump 1000 Times In Total";
			i++;
		achName[i]= "Collect First 100 Gems";
		i++;
		achName[i]= "Make 1000 Score";
		i++;
		achName[i]= "Collect Your First 1000 Gems";
		i++;
		achName[i]= "Collect 200 Gems";
		i++;
		achName[i]= "Run 500 Meters";
		
		// Without the first key, getAch is skipped, so every row keeps a null icon and a
		// transparent colour.
		if(PlayerPrefs.HasKey("ach0"))
		getAch();

	}
	
	void  getAch ()
	{
		
		for (int i = 0; i <= 15; i++) {
				achStatus[i] = PlayerPrefs.GetString ("ach" + i.ToString ());
				// Same guard as in achievements: parsing happens only once ach15 exists, since a
				// missing key would hand bool.Parse an empty string.
				if (PlayerPrefs.HasKey ("ach15")) {
						achBool[i] = bool.Parse (achStatus[i]);
				}
		}
	
		// Icons and colours are refreshed only here, so they are not updated again while the
		// screen stays open.
		getStatus();
}
	
	/// <summary>
	/// Unrolled over rows 0 to 15 in order. Each row takes index 1 of tickIcons and achStyles when
	/// unlocked and index 0 otherwise, so both inspector arrays need at least two entries.
	/// </summary>
	void getStatus ()
	{
	int i =0;
		// Row 0.
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		// Row 6; the remaining rows repeat the same pattern with i advanced by one each time.
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;
		
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
			
		i++;

		// Row 15, the last one; i reaches 15 here, matching the arrays' size of 16.
		if(achBool[i])
		{tickIcon[i]=tickIcons[1];
			achStyle[i]=achStyles[1];
		}
			
		else
		{tickIcon[i]=tickIcons[0];
			achStyle[i]=achStyles[0];
		}
	}
	
	void  OnGUI ()
	{
		
		// Layout scales with the screen size. On a screen 1150 px tall, each row is 1150/11.5 =
		// 100 px high.
		float sw = Screen.width;
		float sh = Screen.height;
		
		//Background
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),back);
		
		
		// Escape is handled only during the Repaint event. OnGUI runs once per GUI event, so this
		// keeps one key release to a single scene load.
		if (Input.GetKeyUp (KeyCode.Escape) && Event.current.type == EventType.Repaint) {

				// menuN flips between 0 and 1 (any other saved value becomes 1) and is saved
				// before scene index 0 loads.
				int n = PlayerPrefs.GetInt ("menuN");

				if (n == 1) {
						n = 0;
				} else {
						n = 1;
				}

				PlayerPrefs.SetInt("menuN", n);

				Application.LoadLevel (0);
		}
		
		// These lines change the box style of the current skin object itself, so the font, wrap
		// and alignment stay in effect for later GUI code using that skin.
		GUI.skin.box.font = font;
		GUI.skin.box.wordWrap = true;
		
		
		// The viewport starts at 1/6.16 of the screen height and is 1/1.194 of it tall. The
		// content is 2.3 screen heights, more than the 16 rows need (10 px plus about 1.39 screen
		// heights), which leaves empty space at the bottom to scroll into.
		scrollViewVector = GUI.BeginScrollView (
		
				new Rect (
				0,//x 
				Screen.height / 6.16f,//y
				Screen.width,//width
				Screen.height / 1.194f),
		
				scrollViewVector,
		
				new Rect (
				0,//x
				0,//y
				Screen.width - 20,//width
				Screen.height * 2.3f)
		);
		
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		// The icon sits at x=5 with width sw/6.61, and the text box starts at sw/6.26 with width
		// sw/1.26. On a 1260 px wide screen, the icon spans about 5 to 196 and the box about 201
		// to 1201.
		float tempy = 10;
		float temph = sh / 11.5f;//40
		float tempx = sw/6.26f;
		float tempw = sw/1.26f;
		// temph equals rowHeight, so consecutive rows touch with no gap.
		float rowHeight = sh/11.5f;
			achNum=0;
		
			// Every row's box uses titleBg as its background.
			GUI.skin.box.normal.background=titleBg;
			
			GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight),
			                tickIcon[achNum]);
			
			
			
			// The colour is set on the shared box style right before each Box call, so each row
			// gets its own colour. After OnGUI, the last row's colour remains on the style.
			GUI.skin.box.normal.textColor=achStyle[achNum];

			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		
		 // Every following row repeats the same steps: move tempy down one row, draw the icon, set
		 // the colour, draw the box, then increment achNum.
		 tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		 tempy += temph;
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
	

		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		

		// Row 9 of 15.
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
	

		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		// Row 13.
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		GUI.skin.box.normal.textColor=achStyle[achNum];
			GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                          sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
	

		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
			achNum++;
		
		tempy += temph;
		// Row 15, the last one; achNum is not incremented after it.
		GUI.DrawTexture(new Rect(5,
			                          tempy,
			                         sw/6.61f,
			                          rowHeight)
		                ,tickIcon[achNum]);
		
		
		
		GUI.skin.box.normal.textColor=achStyle[achNum];
		GUI.Box (
				new Rect (
				tempx,//x
				tempy,//y
				tempw,//width
				rowHeight),
				achName[achNum]);
		
		// Closes the scroll view opened by BeginScrollView above; the two calls must stay paired.
		GUI.EndScrollView ();
	}
}
