// The game's scenes in build order, as the example host loads them on the engine stand-in: each setup
// makes the scene's objects, adds the scripts and sets the inspector values they need. Textures and
// clips are blank placeholders named for what they stand for.
using System;
using System.IO;
using UnityEngine;

public static class Scenes {

	public static void Register () {
		Engine.Register ("mainMenu", MainMenu);
		Engine.Register ("gamePlay", GamePlay);
		Engine.Register ("missions", Missions);
		Engine.Register ("credits", Credits);
	}

	static Texture2D texture (string name) {
		Texture2D t = new Texture2D (1, 1, TextureFormat.DXT5, false);
		t.name = name;
		return t;
	}

	static AudioClip clip (string name) {
		AudioClip c = new AudioClip ();
		c.name = name;
		return c;
	}

	//every scene: MySingleton keeps the first audio player
	static void audioPlayer () {
		GameObject o = new GameObject ("AudioPlayer");
		o.AddComponent<MySingleton> ();
		o.AddComponent<AudioSource> ();
		AudioPlayer p = o.AddComponent<AudioPlayer> ();
		p.audioPlayer = o;
		p.swipeSound = clip ("swipe");
		p.buttonSound = clip ("button");
		p.muteTexture = texture ("mute");
		p.unmuteTexture = texture ("unmute");
	}

	public static void MainMenu () {
		audioPlayer ();
		GameObject bg = new GameObject ("bg");
		mainMenu menu = new GameObject ("mainMenu").AddComponent<mainMenu> ();
		menu.bg = bg.AddComponent<GUITexture> ();
		menu.loadingBTx = texture ("loading");
		//the promo server's stand-in
		adsPopup popup = new GameObject ("adsPopup").AddComponent<adsPopup> ();
		popup.adsURL = new Uri (Path.Combine (AppContext.BaseDirectory, "promo", "popup.txt")).AbsoluteUri;
	}

	public static void GamePlay () {
		audioPlayer ();
		GameObject runner = new GameObject ("TheRunner");
		changeTiles tiles = runner.AddComponent<changeTiles> ();
		tiles.GrassObjects = theme ("Grass", tiles);
		tiles.SnowObjects = theme ("Snow", tiles);
		tiles.MudObjects = theme ("Mud", tiles);
		tiles.isgoTx = texture ("tapToStart");
		runner.AddComponent<csTempleRun> ().m_LOGO = texture ("gameOver");
		runner.AddComponent<xpPoints> ();
		new GameObject ("diamond").AddComponent<diamond> ().Gems = new Texture[] { texture ("gem0"), texture ("gem1"), texture ("gem2") };
		GameObject ach = new GameObject ("achievements");
		ach.AddComponent<AudioSource> ().clip = clip ("achievement");
		ach.AddComponent<achievements> ();
	}

	//ten inactive placeholder tiles, named by the theme and changeTiles' slot labels
	static GameObject[] theme (string name, changeTiles tiles) {
		string[] slots = { tiles.T0, tiles.T1, tiles.T2, tiles.T3, tiles.T4, tiles.T5, tiles.T6, tiles.T7, tiles.T8, tiles.T9 };
		GameObject[] objects = new GameObject[slots.Length];
		for (int i = 0; i < slots.Length; i++) {
			objects[i] = new GameObject (name + " " + slots[i]);
			objects[i].SetActive (false);
		}
		return objects;
	}

	public static void Missions () {
		audioPlayer ();
		achievementsScene list = new GameObject ("achievementsScene").AddComponent<achievementsScene> ();
		list.tickIcons = new Texture[] { texture ("notDone"), texture ("done") };
		list.achStyles = new Color[] { Color.white, new Color (1, 0.8f, 0) };
		list.back = texture ("missionsBackground");
		list.titleBg = texture ("missionTitle");
	}

	public static void Credits () {
		audioPlayer ();
		new GameObject ("credits").AddComponent<credits> ();
	}
}
