using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

//plays the game as the example host does: its scenes, frames of 1/30 s, taps, keys and what is printed
static class Play {
	static StringWriter output = new StringWriter ();

	//a new world with the game's scenes: prefs set after this are there from the start
	public static void Reset () {
		Engine.Reset ();
		Scenes.Register ();
		// The writer is replaced rather than cleared, so an earlier test's output never shows in
		// this one.
		Console.SetOut (output = new StringWriter ());
	}

	//a scene, with its inspector values changed before its first frame
	public static void Load (string scene, Action setup = null) {
		Engine.Load (scene);
		if (setup != null) setup ();
		Frame ();
	}

	public static void Frame () { Engine.Step (1 / 30f); }
	public static void Key (KeyCode key) { Engine.Press (key); Frame (); }
	public static void Click (float x, float y) { Engine.Click (x, y); Frame (); }

	public static void Tap (string text) {
		// Throws if no button with exactly this text is drawn.
		Rect r = Engine.Drawn.First (d => d.kind == "Button" && d.text == text).rect;
		Click (r.x + r.width / 2, r.y + r.height / 2);
	}

	public static bool Shows (string text) { return Engine.Drawn.Any (d => d.text == text); }

	//the missions list's tick textures, in order, after its background
	public static string[] MissionTicks () { return Engine.Drawn.Where (d => d.kind == "Texture").Skip (1).Select (d => d.text).ToArray (); }

	//what was printed since the last call
	public static string Output () {
		string s = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return s;
	}

	//frames until done, jumping or sliding each obstacle ahead when dodging
	public static void Until (Func<bool> done, bool dodge = false) {
		// The 4000-frame cap, about 133 s, ends the loop even when done never turns true.
		for (int i = 0; i < 4000 && !done (); i++) {
			// The second clone is taken as the obstacle ahead, and the key is pressed in every
			// frame while it is.
			string next = Engine.ActiveNames ().Where (n => n.EndsWith ("(Clone)")).Skip (1).FirstOrDefault () ?? "";
			if (dodge && next.Contains ("Jump")) Engine.Press (KeyCode.UpArrow);
			if (dodge && next.Contains ("Duck")) Engine.Press (KeyCode.DownArrow);
			Frame ();
		}
	}

	public static void Wait (float seconds, bool dodge = false) {
		// Truncates: 0.2 s is 6 frames, and the countdown then runs exactly that many frames, up
		// to the 4000 cap.
		int frames = (int)(seconds * 30);
		Until (() => frames-- <= 0, dodge);
	}
}
