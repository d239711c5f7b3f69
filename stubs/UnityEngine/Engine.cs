// Stand-in for Unity's player loop: it is not Unity. Engine is the stand-in's own face for the host
// and the tests: they register the scenes, load one, step the frames, press keys, tap the screen and
// read what the GUI drew. A frame runs as Unity's does, plainly: Awake and Start for new behaviours,
// Update, coroutines, LateUpdate, OnGUI for the layout and then for the repaint, delayed destroys,
// then a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour> ();
		internal static List<KeyValuePair<Object, float>> delayed = new List<KeyValuePair<Object, float>> ();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static int level = -1;
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static Vector2? tap;
		const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		//set by Application.Quit: the host ends
		public static bool quitRequested;

		//what the GUI drew in the last frame
		public static List<GUIItem> Drawn { get { return GUI.drawn; } }

		//the scenes in build order, 0 first, each with the setup that makes its objects
		public static void Register (string name, Action setup) { scenes.Add (new KeyValuePair<string, Action> (name, setup)); }

		//an empty world: no scenes, objects, prefs or time, and random numbers that repeat
		public static void Reset () {
			foreach (GameObject o in objects) Object.Destroy (o);
			objects.Clear (); fresh.Clear (); delayed.Clear (); scenes.Clear (); routines.Clear (); pressed.Clear ();
			PlayerPrefs.ints.Clear (); PlayerPrefs.floats.Clear (); PlayerPrefs.strings.Clear ();
			Time.time = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Random.random = new System.Random (0);
			level = -1; tap = null; quitRequested = false; GUI.Reset ();
		}

		//loads a scene at once, as the editor plays it
		public static void Load (string name) {
			Application.LoadLevel (name);
			LoadPending ();
		}

		public static void Press (KeyCode key) { pressed.Add (key); }
		public static void Click (float x, float y) { tap = new Vector2 (x, y); }

		public static List<string> ActiveNames () { return objects.Where (o => o.live).Select (o => o.name).ToList (); }

		//a native plugin's message to an object's behaviours, as UnitySendMessage
		public static void SendMessage (string objectName, string method, string value) {
			GameObject o = GameObject.Find (objectName);
			if (o == null) { Debug.Log ("SendMessage: no object " + objectName); return; }
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
				Call (b, method, value == null ? new object[0] : new object[] { value });
		}

		public static void ApplicationPause (bool paused) { Each ("OnApplicationPause", paused); }

		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.keys = pressed;
			pressed = new HashSet<KeyCode> ();
			Vector2? click = tap;
			tap = null;

			while (fresh.Count > 0) {
				MonoBehaviour[] batch = fresh.ToArray ();
				fresh.Clear ();
				// Awake waits for the next Step here, whereas Unity calls it as the component is
				// added.
				foreach (MonoBehaviour b in batch) Call (b, "Awake");
				foreach (MonoBehaviour b in batch) { Call (b, "Start"); b.started = true; }
			}
			Each ("Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray ()) {
				WWW www = r.Value.Current as WWW;
				// Only a WWW is waited on; any other yielded value, WaitForSeconds too, resumes
				// next frame, whereas Unity waits for it.
				if (!r.Key.live || (www == null || www.isDone) && !r.Value.MoveNext ()) routines.Remove (r);
			}
			Each ("LateUpdate");
			GUI.Begin (null, EventType.Layout);
			Each ("OnGUI");
			GUI.Begin (click, EventType.Repaint);
			Each ("OnGUI");
			foreach (KeyValuePair<Object, float> d in delayed.ToArray ())
				if (d.Value <= Time.time) { Object.Destroy (d.Key); delayed.Remove (d); }
			objects.RemoveAll (o => o.destroyed);
			LoadPending ();
		}

		static void LoadPending () {
			if (level < 0 || level >= scenes.Count) return;
			foreach (GameObject o in objects.ToArray ()) if (!o.keep) Object.Destroy (o);
			objects.RemoveAll (o => o.destroyed);
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].Key;
			level = -1;
			scenes[Application.loadedLevel].Value ();
		}

		static void Each (string method, params object[] args) {
			foreach (GameObject o in objects.ToArray ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
					if (b.started) Call (b, method, args);
		}

		static void Call (MonoBehaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (method, Methods);
			if (!b.live || m == null || m.GetParameters ().Length != args.Length) return;
			try { m.Invoke (b, args); }
			catch (TargetInvocationException e) { Debug.Log (e.InnerException); }
		}

		//runs to its first yield at once, then once a frame, waiting on a WWW that is not done
		internal static void StartCoroutine (MonoBehaviour b, string name) {
			MethodInfo m = b.GetType ().GetMethod (name, Methods);
			if (m == null) { Debug.Log ("Coroutine '" + name + "' couldn't be started!"); return; }
			IEnumerator routine = (IEnumerator)m.Invoke (b, null);
			if (routine.MoveNext ()) routines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (b, routine));
		}
	}
}
