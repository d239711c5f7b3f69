/*
 * Credits screen that returns to scene 0 with a button sound, on Escape or on a tap of an
 * invisible lower-left button.
 */
using UnityEngine;

public class credits : MonoBehaviour {
	public GUIStyle emptyStyle;
	public GUIStyle showStyle;
	public AudioPlayer player;
	public float x;
	public float y;
	public float w;
	public float h;
	public GUIStyle backStyle;
	// Use this for initialization
	void Start () {
		// Needs a GameObject named AudioPlayer carrying an AudioPlayer component.
		player = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel(0);
			player.playSound("button");
		}
	}
	
	void OnGUI(){
		float sw = Screen.width;
		float sh = Screen.height;
		
		if(GUI.Button(new Rect(sw/25, sh/1.2f, sw/2.5f, sh/7.5f), string.Empty, emptyStyle)){
			Application.LoadLevel(0);
			player.playSound("button");
		}
	}
}
