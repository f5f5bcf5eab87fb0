using UnityEngine;

/// <summary>
/// A pulsing hint: while enabled it scales its object to EndPoint and back, one iTween at a time,
/// until a script halts that iTween.
/// </summary>
public class iTweenScaleHelper_telrara : MonoBehaviour {

	public Vector3 EndPoint;
	Vector3 startScale;
	bool toEnd;

	void OnEnable () {
		startScale = transform.localScale;
		toEnd = false;
		Update ();
	}

	void Update () {
		if (GetComponent<iTween> () == null) {
			toEnd = !toEnd;
			Vector3 to = toEnd ? EndPoint : startScale;
			iTween.ScaleTo (gameObject, iTween.Hash ("x", to.x, "y", to.y, "time", 0.5f, "easeType", iTween.EaseType.linear));
		}
	}
}
