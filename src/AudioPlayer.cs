/*
 * Keeps a saved mute flag and volume in PlayerPrefs and applies them to the global AudioListener
 * in Awake. It draws a corner button that toggles mute, and it plays swipe or button clips on
 * another object's AudioSource while unmuted.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
		public GUISkin skin;
		public Texture muteTexture;
		public Texture unmuteTexture;
		Texture volTexture;
		public bool isMute;
		/// <summary>
		/// String form of the saved flag, holding "true" or "false" as written by this class.
		/// </summary>
		public string is_Mute;
		public GameObject audioPlayer;
		public AudioClip swipeSound;
		public AudioClip buttonSound;
		public GUIStyle emptyStyle;
	
		void  Awake ()
		{
				// With no saved key this is a first run, so defaults (volume 0.7, unmuted) are
				// written and then applied. Otherwise the saved string is parsed with bool.Parse,
				// which accepts only true/false text.
				if (PlayerPrefs.HasKey ("isMute")) {
						is_Mute = PlayerPrefs.GetString ("isMute");
						isMute = bool.Parse (is_Mute);
						
						if (isMute) {
								volTexture = muteTexture;
								AudioListener.volume = 0;
						
						}
				
						if (!isMute) {
								volTexture = unmuteTexture;
								AudioListener.volume = 1;
								audio.volume = PlayerPrefs.GetFloat ("volume");
						}
				} else {
						PlayerPrefs.SetFloat ("volume", 0.7f);
						PlayerPrefs.SetString ("isMute", "false");
						is_Mute = PlayerPrefs.GetString ("isMute");
						volTexture = unmuteTexture;
						AudioListener.volume = 1;
						audio.volume = PlayerPrefs.GetFloat ("volume");
				}
		
				
		}
	
		void  OnGUI ()
		{
				GUI.skin = skin;
		
				// The button sits 80 px above the bottom edge and is hidden in the scene named
				// "credits". Muting only zeroes the listener, so the saved volume is still there
				// when unmuting.
				if (Application.loadedLevelName != "credits" && GUI.Button (new Rect (10, Screen.height - 80, 70, 70), volTexture, emptyStyle)) {
						if (isMute) {
								isMute = false;
								volTexture = unmuteTexture;
								AudioListener.volume = 1;
								PlayerPrefs.SetString ("isMute", "false");
								audio.volume = PlayerPrefs.GetFloat ("volume");
								is_Mute = PlayerPrefs.GetString ("isMute");
			
						} else {
								isMute = true;
								volTexture = muteTexture;
								AudioListener.volume = 0;
								PlayerPrefs.SetString ("isMute", "true");
								is_Mute = PlayerPrefs.GetString ("isMute");
			
						}
				}
		
		}
	
		public void  playSound (string sound)
		{
				// Names other than "swipe" and "button" are ignored, and nothing plays while
				// muted.
				if (!isMute) {
						AudioSource source = audioPlayer.audio;
				
						switch (sound) {
						case "swipe":
								source.clip = swipeSound;
								source.Play ();
								break;
					
						case "button":
								source.clip = buttonSound;
								source.Play ();
								break;
					
				
						}
				}
		
		}
	
	
}
