// Stand-in for Unity: the objects, components and behaviours of a scene, with only the members
// that the game's scripts, its example host and its tests call. It is not Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		//false for null or destroyed, as in Unity
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { bool x = a, y = b; return x && y ? ReferenceEquals (a, b) : x == y; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Unity only marks the object and destroys it at the end of the frame; here it counts as
		/// destroyed at once, including its components and child objects.
		/// </summary>
		public static void Destroy (Object obj) {
			if (!obj) return;
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if ((object)g == null) return;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (GameObject child in Engine.objects.ToArray ())
				if ((object)child.transform.parent == g.transform) Destroy (child);
		}

		public static void Destroy (Object obj, float t) { Engine.delayed.Add (new KeyValuePair<Object, float> (obj, Time.time + t)); }

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}

		//a copy of a prefab, active in the scene
		public static Object Instantiate (Object original) { return new GameObject (original.name + "(Clone)"); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool live { get { return !destroyed && gameObject.live; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return GetComponent<Light> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		//over this object and its descendants
		public Component[] GetComponentsInChildren (Type type) {
			List<Component> found = new List<Component> ();
			foreach (GameObject o in Engine.objects) {
				Transform t = o.transform;
				while ((object)t != null && (object)t != transform) t = t.parent;
				if ((object)t != null && o.live) found.AddRange (o.components.FindAll (c => c.live && type.IsInstanceOfType (c)));
			}
			return found.ToArray ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine (string methodName) { Engine.StartCoroutine (this, methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true, keep;
		/// <summary>
		/// This checks only the object's own flag; in Unity, an object with an inactive parent is
		/// also inactive in the hierarchy.
		/// </summary>
		internal bool live { get { return active && !destroyed; } }
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		/// <summary>
		/// Only the flag is set; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public static GameObject Find (string name) { return Engine.objects.Find (o => o.live && o.name == name); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.Find (c => !c.destroyed && type.IsInstanceOfType (c)); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!(c is MonoBehaviour)) return c;
			//public styles and arrays start as Unity's serializer gives them
			foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue (c) != null) continue;
				if (f.FieldType == typeof (GUIStyle)) f.SetValue (c, new GUIStyle ());
				else if (f.FieldType.IsArray) f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
			}
			Engine.fresh.Add ((MonoBehaviour)c);
			return c;
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 eulerAngles; //the rotation, in degrees

		//angle in radians, as Unity 4's RotateAround (axis, angle)
		public void RotateAround (Vector3 axis, float angle) { eulerAngles += axis * (angle * 57.29578f); }
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones;
	}

	public class MeshFilter : Component { public Mesh mesh; }
	public class Light : Component { public float intensity; }
	public class GUITexture : Component { public Rect pixelInset; }

	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;
		public void Play () { Console.WriteLine ("Play " + (clip ? clip.name : "nothing")); }
	}

	public static class AudioListener { public static float volume = 1; }

	public class AudioClip : Object { }
	public class Font : Object { }
	public class Material : Object { public Vector2 mainTextureOffset; }
	public class Texture : Object { }
	public enum TextureFormat { DXT5 }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size, format and mipmap arguments are ignored; Unity would make a texture with that
		/// size and format.
		/// </summary>
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
	}

	[AttributeUsage (AttributeTargets.All)]
	public class HideInInspector : Attribute { }
}
