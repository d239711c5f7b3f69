// The example host: it does Unity's part for Temple Home Run on the engine stand-in. It loads the game's
// scenes, runs the frames, hands on the player's taps and keys, and prints what the game draws.
using System;
using UnityEngine;

public static class Program {
	const float frame = 1 / 30f;
	const string usage = "commands: click X Y, key Escape|UpArrow|DownArrow|Space, wait SECONDS, send OBJECT METHOD [ARG], pause, resume, quit";

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.Load (args.Length > 0 ? args[0] : "mainMenu");
		step ();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (w[0]) {
				case "click": Engine.Click (float.Parse (w[1]), float.Parse (w[2])); step (); break;
				case "key": Engine.Press (Enum.Parse<KeyCode> (w[1])); step (); break;
				case "wait":
					for (float t = float.Parse (w[1]); t > frame / 2; t -= frame) Engine.Step (frame);
					show ();
					break;
				case "send": Engine.SendMessage (w[1], w[2], w.Length > 3 ? w[3] : null); step (); break;
				case "pause": case "resume": Engine.ApplicationPause (w[0] == "pause"); step (); break;
				case "quit": return;
				default: Console.WriteLine (usage); break;
				}
			} catch (Exception) {
				Console.WriteLine (usage);
			}
		}
	}

	static void step () {
		Engine.Step (frame);
		show ();
	}

	//what the GUI drew in the last frame, and the active objects
	static void show () {
		foreach (GUIItem item in Engine.Drawn) Console.WriteLine ("  " + item);
		Console.WriteLine ("  objects: " + string.Join (", ", Engine.ActiveNames ()));
	}
}
