// Stand-in for the Unity engine's built-in components (UnityEngine): rendering, animation, sound,
// camera and 2D physics, each keeping only the state the game's scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Art is not here: a sprite is a blank placeholder with a name.</summary>
	public class Sprite : Object
	{
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	/// <summary>Keeps its parameters; the clips' events are sent by the host.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> parameters = new Dictionary<string, int> ();

		public void SetTrigger (string name) { parameters [name] = 1; }
		public void SetInteger (string name, int value) { parameters [name] = value; }
		public int GetInteger (string name) { return parameters.TryGetValue (name, out int v) ? v : 0; }
		public bool GetBool (string name) { return GetInteger (name) != 0; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	/// <summary>Keeps whether it plays; there are no clips to hear.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		bool playing;
		float startAt;

		public bool isPlaying { get { return playing && Time.time >= startAt; } }
		public void Play () { PlayDelayed (0); }
		public void PlayDelayed (float delay) { playing = true; startAt = Time.time + delay; }
		public void Stop () { playing = false; }
	}

	/// <summary>A plain mapping: 100 screen units a world unit, the screen's centre at the camera.</summary>
	public class Camera : Behaviour
	{
		internal const float unitsPerWorldUnit = 100, width = 1280, height = 720;
		public float aspect = width / height;

		public static Camera main {
			get {
				GameObject go = GameObject.Find ("Main Camera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - width / 2) / unitsPerWorldUnit, c.y + (p.y - height / 2) / unitsPerWorldUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * unitsPerWorldUnit + width / 2, (p.y - c.y) * unitsPerWorldUnit + height / 2, p.z - c.z);
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public bool Intersects (Bounds b)
		{
			return System.Math.Abs (center.x - b.center.x) <= (size.x + b.size.x) / 2
				&& System.Math.Abs (center.y - b.center.y) <= (size.y + b.size.y) / 2;
		}

		public bool Contains (Vector3 p)
		{
			return System.Math.Abs (p.x - center.x) <= size.x / 2 && System.Math.Abs (p.y - center.y) <= size.y / 2;
		}
	}

	/// <summary>3D collider, used here only as the click area of tk2d buttons.</summary>
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.position, new Vector3 (size.x * s.x, size.y * s.y, size.z * s.z));
			}
		}
	}

	/// <summary>Every 2D collider is a box: position ± size × scale / 2.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 boxSize { get { return new Vector2 (1, 1); } }

		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.position, new Vector3 (boxSize.x * s.x, boxSize.y * s.y, 0));
			}
		}

		public bool OverlapPoint (Vector2 point) { return bounds.Contains (point); }

		/// <summary>The object of the Rigidbody2D on or above this collider's object, else its own.</summary>
		internal GameObject body {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D> () != null) return t.gameObject;
				return gameObject;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2 boxSize { get { return size; } }
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	/// <summary>A 2D body: the colliders on and under its object are one, and it hears their messages.</summary>
	public class Rigidbody2D : Component
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal static Collider2D[] Live ()
		{
			return Object.FindObjectsOfType<Collider2D> ().Where (c => c.enabled).ToArray ();
		}

		/// <summary>The live collider under the point with the lowest z; the newest wins a tie.</summary>
		public static Collider2D OverlapPoint (Vector2 point)
		{
			Collider2D best = null;
			foreach (Collider2D c in Live ())
				if (c.OverlapPoint (point) && (best == null || c.transform.position.z <= best.transform.position.z))
					best = c;
			return best;
		}

		/// <summary>Sends the enter messages for every pair that began to overlap this frame.</summary>
		internal static void Step ()
		{
			Collider2D[] live = Live ();
			GameObject[] bodies = live.Select (c => c.body).ToArray ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
					if (bodies [i] != bodies [j] && live [i].bounds.Intersects (live [j].bounds))
						now.Add ((live [i], live [j]));
			foreach (var pair in now.Where (p => !touching.Contains (p)).ToArray ())
				Enter (pair.Item1, pair.Item2);
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Enter (Collider2D a, Collider2D b)
		{
			if (a.isTrigger || b.isTrigger) {
				Tell (a, "OnTriggerEnter2D", b);
				Tell (b, "OnTriggerEnter2D", a);
			} else {
				Tell (a, "OnCollisionEnter2D", new Collision2D { collider = b });
				Tell (b, "OnCollisionEnter2D", new Collision2D { collider = a });
			}
		}

		/// <summary>A collider's message goes to its own object, and to its body's as well.</summary>
		static void Tell (Collider2D c, string message, object arg)
		{
			GameObject body = c.body;
			Engine.Notify (c.gameObject, message, true, arg);
			if (body != c.gameObject) Engine.Notify (body, message, true, arg);
		}
	}
}
