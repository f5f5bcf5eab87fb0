using UnityEngine;

/// <summary>
/// Moves its object to EndPoint over a second, each time it is enabled.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour {

	public Vector3 EndPoint;

	void OnEnable () {
		iTween.MoveTo (gameObject, iTween.Hash ("x", EndPoint.x, "y", EndPoint.y, "time", 1, "easeType", iTween.EaseType.linear));
	}
}
