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

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static Vector2 At (string name) { return Find (name).transform.position; }
	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	protected static bool Playing (SoundName sound) { return ProjectManager.MFX.sources [(int)sound].isPlaying; }
	protected static string Scene () { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; }
}
