// Shared test base: a fresh host, fresh game statics, and no script exception left at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	/// <summary>The game's statics as a new process has them, put back before each test.</summary>
	static readonly Dictionary<FieldInfo, object> fresh = typeof (ProjectManager).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));

	protected GameTest ()
	{
		Host.Reset ();
		foreach (var pair in fresh)
			pair.Key.SetValue (null, pair.Value);
		Host.AddScene ("Main Menu", 1, null);
		Host.AddScene ("Shop", 2, ShopScene.Build);
	}

	public void Dispose ()
	{
		Assert.Empty (Host.exceptions);
	}

	/// <summary>Loads a kitchen or menu scene: camera, sound manager, completion particle and its own objects.</summary>
	protected static void Open (string scene, Action build)
	{
		Host.AddScene (scene, -1, () => {
			ShopScene.Basics ();
			GameObject particle = ShopScene.Make ("CompletionParticle", 0, 0);
			particle.AddComponent<CompletionParticle> ();
			ShopScene.Make ("Particle", 0, 0, particle).AddComponent<ParticleSystem> ();
			build ();
		});
		Host.Load (scene);
		Host.Frame ();
	}

	/// <summary>A draggable box (Drag) that lands where the pointer does.</summary>
	protected static GameObject Dragged (string name, float x, float y, string msg, GameObject parent = null)
	{
		GameObject go = ShopScene.SpriteBox (name, x, y, parent);
		Drag drag = go.AddComponent<Drag> ();
		drag.msg = msg;
		drag.moveAway = 0;
		return go;
	}

	/// <summary>A pulsing scale hint, whose iTween the scripts halt.</summary>
	protected static void Pulse (GameObject go, bool on = true)
	{
		iTweenScaleHelper_telrara pulse = go.AddComponent<iTweenScaleHelper_telrara> ();
		pulse.EndPoint = new Vector3 (1.2f, 1.2f, 1);
		pulse.enabled = on;
	}

	protected static Animator Anim (GameObject go, bool on = false)
	{
		Animator anim = go.AddComponent<Animator> ();
		anim.enabled = on;
		return anim;
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static Vector2 At (string name) { return Find (name).transform.position; }
	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	protected static bool Playing (SoundName sound) { return ProjectManager.MFX.sources [(int)sound].isPlaying; }
	protected static string Scene () { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; }
}
