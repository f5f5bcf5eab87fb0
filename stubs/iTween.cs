// Stand-in for iTween, the tweening library: MoveTo and ScaleTo with the keys the game passes
// ("x", "y", "time", "delay", "easeType", "looptype"). Each call adds an iTween component, in place
// of one of the same kind, that moves or scales its object frame by frame and removes itself when
// done, or goes back and forth for good with pingPong; disabling it halts the tween.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBounce, easeOutBounce }
	public enum LoopType { none, pingPong }

	bool scale;
	float? toX, toY;
	float time = 1, delay, elapsed;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	Vector3 from;
	bool begun;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, false); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, true); }

	static float? Number (Hashtable args, string key)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : (float?)null;
	}

	/// <summary>Stops and removes the object's tweens of one kind, "move" or "scale", at once.</summary>
	public static void Stop (GameObject target, string type)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().ToArray ())
			if (tween.scale == (type == "scale")) Engine.DestroyNow (tween);
	}

	static void Launch (GameObject target, Hashtable args, bool scale)
	{
		Stop (target, scale ? "scale" : "move");
		iTween tween = target.AddComponent<iTween> ();
		tween.scale = scale;
		tween.toX = Number (args, "x");
		tween.toY = Number (args, "y");
		tween.time = Number (args, "time") ?? 1;
		tween.delay = Number (args, "delay") ?? 0;
		if (args.ContainsKey ("easeType")) tween.easeType = (EaseType)args ["easeType"];
		if (args.ContainsKey ("looptype")) tween.loopType = (LoopType)args ["looptype"];
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			from = scale ? transform.localScale : transform.position;
		}
		float t = time <= 0 ? 1 : Math.Min (1, (elapsed - delay) / time);
		float e = Ease (t);
		Vector3 v = from;
		if (toX.HasValue) v.x = from.x + (toX.Value - from.x) * e;
		if (toY.HasValue) v.y = from.y + (toY.Value - from.y) * e;
		if (scale) transform.localScale = v;
		else transform.position = v;
		if (t < 1) return;
		if (loopType == LoopType.none) {
			Destroy (this);
			return;
		}
		// pingPong: the next leg goes back to where this one began.
		Vector3 back = from;
		from = v;
		if (toX.HasValue) toX = back.x;
		if (toY.HasValue) toY = back.y;
		elapsed -= time;
	}

	float Ease (float t)
	{
		switch (easeType) {
		case EaseType.easeInBounce:
			return 1 - Bounce (1 - t);
		case EaseType.easeOutBounce:
			return Bounce (t);
		default:
			return t;
		}
	}

	static float Bounce (float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
