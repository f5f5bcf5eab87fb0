using UnityEngine;

/// <summary>
/// A pulsing hint: while enabled it scales its object to EndPoint and back with one looping iTween,
/// until a script halts that iTween; enabling it again starts a fresh pulse, disabling it stops it.
/// </summary>
public class iTweenScaleHelper_telrara : MonoBehaviour {

	public Vector3 EndPoint;

	void OnEnable () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", EndPoint.x, "y", EndPoint.y, "time", 0.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	void OnDisable () {
		iTween.Stop (gameObject, "scale");
	}
}
