// Stand-in for 2D Toolkit's button (tk2dButton): a press of the pointer on its enabled BoxCollider,
// while the button is enabled, sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void Update ()
	{
		BoxCollider area = GetComponent<BoxCollider> ();
		if (!Input.GetMouseButtonDown (0) || area == null || !area.enabled || targetObject == null || messageName == "")
			return;
		if (area.bounds.Contains (Camera.main.ScreenToWorldPoint (Input.mousePosition)))
			targetObject.SendMessage (messageName);
	}
}
