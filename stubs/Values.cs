// Stand-in for the Unity engine's value types and static services (UnityEngine,
// UnityEngine.SceneManagement): vectors, colours, time, input, saved prefs, scenes and logging.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")"; }
	}

	/// <summary>Held as Euler angles: the scripts only reset and turn sprites.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
		/// <summary>
		/// Angles are only reduced with %, which keeps their sign, so -90 is stored as -90. Unity's
		/// eulerAngles reads back in the range 0 to 360.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x % 360, y % 360, z % 360) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here, while Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute (float min, float max) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random ();
		/// <summary>The upper bound is left out.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }
		/// <summary>Both bounds can come out.</summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Time
	{
		internal static int frameCount;
		/// <summary>
		/// This is fixed at the host's step of 0.02 s, so time is frameCount × 0.02. Unity's
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float time { get { return frameCount * Host.deltaTime; } }
	}

	/// <summary>
	/// Only Escape exists in this stub, while Unity's KeyCode names every key and button.
	/// </summary>
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>One pointer; a touch arrives as the mouse.</summary>
	public static class Input
	{
		internal static bool down, held, up;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub. Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene ().buildIndex; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene ().name; } }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }

		/// <summary>Recorded and printed; no browser opens.</summary>
		public static void OpenURL (string url)
		{
			Host.openedURLs.Add (url);
			Debug.Log ("OpenURL " + url);
		}

		/// <summary>Recorded and printed; the process goes on.</summary>
		public static void Quit ()
		{
			Host.quitCalls++;
			Debug.Log ("Application.Quit");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	/// <summary>
	/// A load happens at the end of the frame: every object not kept by DontDestroyOnLoad goes,
	/// then the host's builder for that scene, if it has one, makes the new scene's objects.
	/// </summary>
	public static class SceneManager
	{
		internal static Scene active;
		internal static string pending;

		public static Scene GetActiveScene () { return active; }
		public static void LoadScene (string name) { pending = name; }

		public static void LoadScene (int buildIndex)
		{
			if (!Host.buildOrder.TryGetValue (buildIndex, out string name))
				throw new ArgumentException ("Scene with build index " + buildIndex + " is not in the build order");
			pending = name;
		}

		internal static void FinishLoad ()
		{
			string name = pending;
			pending = null;
			foreach (GameObject go in Engine.objects.Where (o => o.transform.parent == null && !o.persistent).ToArray ())
				Engine.DestroyNow (go);
			int index = Host.buildOrder.Where (p => p.Value == name).Select (p => p.Key).DefaultIfEmpty (-1).First ();
			active = new Scene { name = name, buildIndex = index };
			if (Host.builders.TryGetValue (name, out Action build))
				Host.Build (build);
		}
	}
}
