using UnityEngine;

/// <summary>
/// Reads the pointer; on the device a touch arrives as the mouse.
/// </summary>
public static class Utility
{
	/// <summary>
	/// True on the press frame, while held and on the release frame.
	/// </summary>
	public static bool isTouched ()
	{
		return Input.GetMouseButtonDown (0) || Input.GetMouseButton (0) || Input.GetMouseButtonUp (0);
	}

	/// <summary>
	/// Canceled when the pointer is not touching at all.
	/// </summary>
	public static TouchPhase getTouched_Phase2D (int index)
	{
		if (Input.GetMouseButtonDown (0)) {
			return TouchPhase.Began;
		}
		if (Input.GetMouseButtonUp (0)) {
			return TouchPhase.Ended;
		}
		if (Input.GetMouseButton (0)) {
			return TouchPhase.Moved;
		}
		return TouchPhase.Canceled;
	}

	public static Vector2 getPositionVector2 ()
	{
		return Camera.main.ScreenToWorldPoint (Input.mousePosition);
	}

	/// <summary>
	/// The pointer is down over this enabled collider, whatever the phase.
	/// </summary>
	public static bool isClicked_2D (Collider2D collider)
	{
		return Input.GetMouseButton (0) && collider.enabled && collider.OverlapPoint (getPositionVector2 ());
	}
}
