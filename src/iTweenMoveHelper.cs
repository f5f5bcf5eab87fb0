using UnityEngine;

/// <summary>
/// Moves its object to EndPoint once each time it is enabled.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour {

	public Vector3 EndPoint;
	public float time = 1;
	public float delay = 0;
	public iTween.EaseType easeType = iTween.EaseType.linear;

	void OnEnable () {
		iTween.MoveTo (gameObject, iTween.Hash ("x", EndPoint.x, "y", EndPoint.y, "time", time, "delay", delay, "easeType", easeType));
	}
}
