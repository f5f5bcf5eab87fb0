// The host's part, standing in for what the Unity player does around the scripts: building a
// scene's objects, stepping frames, pointer and key input, the build order, clearing between runs.
// None of this is Unity's API; the example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float deltaTime = 0.02f;
		public static readonly List<string> openedURLs = new List<string> ();
		public static int quitCalls;
		/// <summary>Exceptions the scripts threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> exceptions = new List<Exception> ();
		internal static readonly Dictionary<int, string> buildOrder = new Dictionary<int, string> ();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();

		/// <summary>Registers a scene by name, its build index (-1: none) and what builds its objects.</summary>
		public static void AddScene (string name, int buildIndex, Action build)
		{
			if (buildIndex >= 0) buildOrder [buildIndex] = name;
			if (build != null) builders [name] = build;
		}

		/// <summary>Makes objects as a loading scene does: Awake and OnEnable run once all are made.</summary>
		public static void Build (Action build)
		{
			int first = Engine.objects.Count;
			Engine.loading++;
			try {
				build ();
			} finally {
				Engine.loading--;
			}
			foreach (GameObject go in Engine.objects.GetRange (first, Engine.objects.Count - first))
				if (go.transform.parent == null) Engine.Wake (go);
		}

		/// <summary>Loads a scene at once, as at the end of a frame.</summary>
		public static void Load (string name)
		{
			SceneManager.LoadScene (name);
			SceneManager.FinishLoad ();
		}

		public static void Frame ()
		{
			Time.frameCount++;
			MouseEvents ();
			Engine.RunScripts ();
			Engine.RunRoutines ();
			Physics2D.Step ();
			Engine.RunDestroys (false);
			if (SceneManager.pending != null) SceneManager.FinishLoad ();
			Input.down = Input.up = false;
			Input.keysUp.Clear ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / deltaTime); i > 0; i--)
				Frame ();
		}

		static GameObject mouseTarget;

		static void MouseEvents ()
		{
			if (Input.down) {
				Collider2D hit = Physics2D.OverlapPoint (Pointer ());
				mouseTarget = hit == null ? null : hit.gameObject;
				Mouse ("OnMouseDown");
			} else if (Input.up) {
				Mouse ("OnMouseUp");
				mouseTarget = null;
			} else if (Input.held) {
				Mouse ("OnMouseDrag");
			}
		}

		static void Mouse (string message)
		{
			if (mouseTarget != null) Engine.Notify (mouseTarget, message);
		}

		static Vector2 Pointer ()
		{
			Camera cam = Camera.main;
			return cam == null ? new Vector2 (0, 0) : cam.ScreenToWorldPoint (Input.mousePosition);
		}

		static void PointAt (Vector2 world)
		{
			Camera cam = Camera.main;
			Input.mousePosition = cam == null ? (Vector3)world : cam.WorldToScreenPoint (world);
		}

		/// <summary>Presses the pointer at a world point for one frame.</summary>
		public static void Press (Vector2 world)
		{
			PointAt (world);
			Input.down = Input.held = true;
			Frame ();
		}

		/// <summary>Moves the held pointer to a world point for one frame.</summary>
		public static void Move (Vector2 world)
		{
			PointAt (world);
			Frame ();
		}

		/// <summary>Releases the pointer where it is, for one frame.</summary>
		public static void Release ()
		{
			Input.held = false;
			Input.up = true;
			Frame ();
		}

		public static void Click (Vector2 world)
		{
			Press (world);
			Release ();
		}

		/// <summary>Press at one point, move to the other, release there.</summary>
		public static void Drag (Vector2 from, Vector2 to)
		{
			Press (from);
			Move (to);
			Release ();
		}

		/// <summary>Presses and lets go of a key; GetKeyUp sees it for one frame.</summary>
		public static void PressKey (KeyCode key)
		{
			Input.keysUp.Add (key);
			Frame ();
		}

		/// <summary>Clears every object, scene, pref, input and record, and the clock.</summary>
		public static void Reset ()
		{
			Engine.loading++;
			foreach (GameObject go in Engine.objects.ToArray ())
				Engine.DestroyNow (go);
			Engine.loading--;
			Engine.routines.Clear ();
			Engine.destroyQueue.Clear ();
			buildOrder.Clear ();
			builders.Clear ();
			PlayerPrefs.DeleteAll ();
			openedURLs.Clear ();
			exceptions.Clear ();
			quitCalls = 0;
			Time.frameCount = 0;
			Input.down = Input.held = Input.up = false;
			Input.mousePosition = new Vector3 ();
			Input.keysUp.Clear ();
			SceneManager.pending = null;
			SceneManager.active = new Scene { name = "", buildIndex = -1 };
			mouseTarget = null;
		}
	}
}
