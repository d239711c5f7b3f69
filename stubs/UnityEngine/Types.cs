// Stand-in for Unity: its values, maths, time, input, screen, application and PlayerPrefs, with only
// the members that the game's scripts, its example host and its tests call. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero = new Vector2 (0, 0);
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up = new Vector3 (0, 1, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color (1, 1, 1);
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22, m33;
		public static Matrix4x4 identity = new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };
	}

	public struct BoneWeight
	{
		public float weight0;
		public int boneIndex0;
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	public static class Random
	{
		internal static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	//a portrait phone
	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { Space, UpArrow, DownArrow, Escape }

	//a key given by the host is down and up in the frame it is pressed for
	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keys.Contains (key); }
	}

	public enum RuntimePlatform { Android }

	/// <summary>
	/// Empty here; Unity attaches the calling thread to the Java VM.
	/// </summary>
	public static class AndroidJNI { public static void AttachCurrentThread () { } }

	public static class Application
	{
		/// <summary>
		/// Always Android here; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel;
		public static string loadedLevelName = "";

		//takes effect at the end of the frame
		public static void LoadLevel (int index) { Engine.level = index; }
		public static void LoadLevel (string name) {
			Engine.level = Engine.scenes.FindIndex (s => s.Key == name);
			if (Engine.level < 0) Debug.Log ("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
		public static void Quit () { Engine.quitRequested = true; }
	}

	//kept in memory, each type apart
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		internal static Dictionary<string, float> floats = new Dictionary<string, float> ();
		internal static Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static bool HasKey (string key) { return ints.ContainsKey (key) || floats.ContainsKey (key) || strings.ContainsKey (key); }
		public static int GetInt (string key) { int v; ints.TryGetValue (key, out v); return v; }
		public static float GetFloat (string key) { float v; floats.TryGetValue (key, out v); return v; }
		public static string GetString (string key) { string v; return strings.TryGetValue (key, out v) ? v : ""; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void SetFloat (string key, float value) { floats[key] = value; }
		public static void SetString (string key, string value) { strings[key] = value; }
	}
}
