// Stand-in for Unity's immediate mode GUI: it is not Unity and draws nothing. Each control is recorded
// for the frame's repaint with its screen rect and its text or texture name; a tap given for the frame
// makes the first button under it return true, once, in the repaint. A tap inside a window drawn in
// the frame's layout goes only to that window's buttons, as windows lie above the other controls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIItem
	{
		public string kind, text;
		public Rect rect;
		public override string ToString () { return kind + " '" + text + "' (" + rect.x.ToString ("0.#") + ", " + rect.y.ToString ("0.#") + ", " + rect.width.ToString ("0.#") + ", " + rect.height.ToString ("0.#") + ")"; }
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public Font font;
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public bool wordWrap;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle (), button = new GUIStyle (), box = new GUIStyle ();
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter }
	public enum FontStyle { Normal, Bold }
	public enum EventType { Layout, Repaint }

	//the GUI event that OnGUI is called for: a frame lays out, then repaints
	public class Event
	{
		public static Event current = new Event ();
		public EventType type;
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		static GUISkin defaultSkin = new GUISkin (), current = defaultSkin;
		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		internal static List<GUIItem> drawn = new List<GUIItem> ();
		static List<KeyValuePair<Rect, WindowFunction>> windows = new List<KeyValuePair<Rect, WindowFunction>> ();
		static Vector2 offset;
		static Stack<Vector2> scrolls = new Stack<Vector2> ();
		static WindowFunction window, clickWindow;
		static Vector2? click;

		internal static void Reset () { defaultSkin = current = new GUISkin (); drawn.Clear (); windows.Clear (); }

		internal static void Begin (Vector2? point, EventType type) {
			Event.current.type = type;
			drawn = new List<GUIItem> ();
			offset = Vector2.zero;
			scrolls.Clear ();
			window = null;
			click = point;
			clickWindow = null;
			foreach (KeyValuePair<Rect, WindowFunction> w in windows)
				if (point != null && w.Key.Contains (point.Value)) clickWindow = w.Value;
			windows.Clear ();
		}

		static Rect Add (string kind, string text, Rect position) {
			position.x += offset.x;
			position.y += offset.y;
			drawn.Add (new GUIItem { kind = kind, text = text, rect = position });
			return position;
		}

		static string Name (Texture image) { return image ? image.name : "none"; }

		static bool Clicked (Rect position) {
			if (click == null || !position.Contains (click.Value) || clickWindow != null && clickWindow != window) return false;
			click = null;
			return true;
		}

		public static bool Button (Rect position, string text, GUIStyle style = null) { return Clicked (Add ("Button", text, position)); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Clicked (Add ("Button", Name (image), position)); }
		public static void Label (Rect position, string text) { Add ("Label", text, position); }
		public static void Box (Rect position, string text, GUIStyle style = null) { Add ("Box", text, position); }
		public static void Box (Rect position, Texture image, GUIStyle style) { Add ("Box", Name (image), position); }
		public static void DrawTexture (Rect position, Texture image) { Add ("Texture", Name (image), position); }

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style = null) {
			Rect r = Add ("Window", text, clientRect);
			windows.Add (new KeyValuePair<Rect, WindowFunction> (r, func));
			Vector2 outer = offset;
			WindowFunction outerWindow = window;
			offset = new Vector2 (r.x, r.y);
			window = func;
			func (id);
			offset = outer;
			window = outerWindow;
			return clientRect;
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			scrolls.Push (offset);
			offset += new Vector2 (position.x + viewRect.x - scrollPosition.x, position.y + viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView () { offset = scrolls.Pop (); }
	}
}
