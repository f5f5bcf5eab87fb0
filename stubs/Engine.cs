// Stand-in for the Unity engine (UnityEngine): objects, components, their lifecycle, messages,
// coroutines and Invoke. A plain stand-in that lets the game's scripts run; not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		/// <summary>Takes effect at the end of the frame, or t seconds later.</summary>
		public static void Destroy (Object obj, float t = 0)
		{
			if (!IsNull (obj)) Engine.destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Any object is marked to persist here; Unity accepts only root objects, or components
			// on them, for this.
			go.persistent = true;
		}

		/// <summary>Copies the object, or a component's object, with its children and components.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			Engine.loading++;
			GameObject copy = Engine.Copy (source, null, map);
			Engine.loading--;
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ())
				Engine.Remap (c, map);
			Engine.Wake (copy);
			return original is GameObject ? copy : map [original];
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where (go => go.activeInHierarchy)
				.SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent;
		bool active = true;
		readonly Transform ownTransform;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			ownTransform = new Transform ();
			ownTransform.owner = this;
			components.Add (ownTransform);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
				Engine.Propagate (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.owner = this;
			components.Add (c);
			Engine.Refresh (c);
			return c;
		}

		public void SendMessage (string methodName) { Engine.Send (this, methodName, false, null); }
		public void SendMessage (string methodName, object value) { Engine.Send (this, methodName, true, value); }

		/// <summary>The first active object with this name.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, live, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (owner != null) Engine.Refresh (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield now; ends when the object is deactivated or destroyed.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return;
			}
			var r = new Engine.Routine { owner = this, steps = routine };
			if (Engine.Advance (r)) Engine.routines.Add (r);
		}

		/// <summary>Calls the method by name after time seconds, even if the object is deactivated.</summary>
		public void Invoke (string methodName, float time)
		{
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, resumeAt = Time.time + time });
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 local;

		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		/// <summary>World position; a child keeps its offset from its parent and moves with it.</summary>
		public Vector3 position {
			// A child's world position is simply the parent's position plus its offset. Unlike
			// Unity, the parent's rotation and scale are not applied.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localPosition { get { return local; } set { local = value; } }
		internal Vector3 lossyScale {
			get {
				Vector3 s = parentTransform == null ? new Vector3 (1, 1, 1) : parentTransform.lossyScale;
				return new Vector3 (s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		/// <summary>A direct child by name, inactive ones too.</summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.name == name); }

		public void SetParent (Transform newParent)
		{
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
			position = world;
			if (wasActive != gameObject.activeInHierarchy) Engine.Propagate (gameObject);
		}

		public void Rotate (float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles;
			// The Euler angles are added, whereas Unity's Rotate turns about the object's own
			// axes; the two agree only for turns about a single axis.
			rotation = Quaternion.Euler (e.x + x, e.y + y, e.z + z);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>The frame loop's bookkeeping behind the engine's classes.</summary>
	static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal string method;
			internal float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		internal static int loading;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue (key, out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name);
				methods [key] = found;
			}
			return found;
		}

		/// <summary>Calls a script's method by name; an exception is logged, as the engine does.</summary>
		internal static bool Call (Component c, string name, bool hasArg = false, object arg = null)
		{
			MethodInfo m = Method (c.GetType (), name);
			if (m == null) return false;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { hasArg ? arg : null });
			} catch (TargetInvocationException e) {
				Host.exceptions.Add (e.InnerException);
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		internal static void Send (GameObject go, string name, bool hasArg, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour c in go.components.OfType<MonoBehaviour> ().ToArray ())
				received |= Call (c, name, hasArg, arg);
			if (!received) Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		/// <summary>An engine event: only the object's enabled scripts get it, and none has to.</summary>
		internal static void Notify (GameObject go, string name, bool hasArg = false, object arg = null)
		{
			foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour> ().Where (s => s.live).ToArray ())
				if (!go.destroyed) Call (s, name, hasArg, arg);
		}

		/// <summary>Runs Awake, OnEnable and OnDisable as the component's object and flag now stand.</summary>
		internal static void Refresh (Component c)
		{
			if (loading > 0) return;
			bool active = c.owner.activeInHierarchy && !c.destroyed;
			if (active && !c.awoken) {
				c.awoken = true;
				Call (c, "Awake");
			}
			bool live = active && c.awoken && (!(c is Behaviour b) || b.enabled);
			if (live == c.live) return;
			c.live = live;
			Call (c, live ? "OnEnable" : "OnDisable");
		}

		/// <summary>An object and its children after a change of their active state.</summary>
		internal static void Propagate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				Refresh (c);
			if (!go.activeInHierarchy)
				routines.RemoveAll (r => r.steps != null && r.owner.gameObject == go);
			for (int i = 0; i < go.transform.childCount; i++) {
				GameObject child = go.transform.GetChild (i).gameObject;
				if (child.activeSelf) Propagate (child);
			}
		}

		internal static void Wake (GameObject root)
		{
			if (root.activeInHierarchy) Propagate (root);
		}

		/// <summary>Steps a coroutine; false once it has ended.</summary>
		internal static bool Advance (Routine r)
		{
			try {
				if (!r.steps.MoveNext ()) return false;
			} catch (Exception e) {
				Host.exceptions.Add (e);
				Debug.LogError (e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, such as a nested IEnumerator, resumes
			// like null, where Unity would wait for it.
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		internal static void RunRoutines ()
		{
			foreach (Routine r in routines.ToArray ()) {
				if (!routines.Contains (r) || Time.time + 0.0001f < r.resumeAt) continue;
				if (r.owner.destroyed) { routines.Remove (r); continue; }
				if (r.method != null) {
					routines.Remove (r);
					Call (r.owner, r.method);
				} else if (!Advance (r)) {
					routines.Remove (r);
				}
			}
		}

		internal static void RunScripts ()
		{
			MonoBehaviour[] scripts = objects.Where (go => go.activeInHierarchy)
				.SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && s.live) {
					s.started = true;
					Call (s, "Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && s.live) Call (s, "Update");
		}

		internal static void RunDestroys (bool all)
		{
			foreach (var pair in destroyQueue.ToArray ())
				if (all || pair.Value <= Time.time + 0.0001f) {
					destroyQueue.Remove (pair);
					DestroyNow (pair.Key);
				}
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				while (go.transform.childCount > 0)
					DestroyNow (go.transform.GetChild (go.transform.childCount - 1).gameObject);
				go.destroyed = true;
				foreach (Component c in go.components.ToArray ())
					DestroyNow (c);
				go.transform.SetParent (null);
				objects.Remove (go);
			} else {
				var c = (Component)obj;
				c.destroyed = true;
				// Only OnDisable is sent here; unlike Unity, no OnDestroy message is sent to a
				// destroyed script.
				Refresh (c);
				c.owner.components.Remove (c);
				routines.RemoveAll (r => r.owner == c);
			}
		}

		internal static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name);
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.SetActive (source.activeSelf);
			copy.transform.SetParent (parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Skip (1)) {
				var clone = (Component)Activator.CreateInstance (c.GetType ());
				clone.owner = copy;
				CopyFields (c, clone);
				copy.components.Add (clone);
				map [c] = clone;
			}
			for (int i = 0; i < source.transform.childCount; i++)
				Copy (source.transform.GetChild (i).gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Copies what the engine would serialize: a script's public fields, a built-in
		/// component's whole state, and the enabled flag.
		/// </summary>
		static void CopyFields (Component from, Component to)
		{
			// A script's private field marked SerializeField is not copied here, unlike in Unity.
			// An array or list field also stays shared with the original, where Unity's copy gets
			// its own.
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof (Engine).Assembly)
						f.SetValue (to, f.GetValue (from));
		}

		/// <summary>Points a copy's references to the original's own parts at the copied parts.</summary>
		internal static void Remap (Component c, Dictionary<Object, Object> map)
		{
			// Only fields that directly hold an Object are remapped. References inside arrays or
			// lists still point at the original's parts, unlike in Unity.
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (f.GetValue (c) is Object o && map.TryGetValue (o, out Object mapped))
						f.SetValue (c, mapped);
		}
	}
}
