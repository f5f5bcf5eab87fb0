/*
 * Slides the two doors open or closed with iTween over one second. After opening it shows the
 * customer's demand unless ProjectManager.isCheckOut is set, and after closing it hides the
 * demand. It registers itself in DoorCharacterDemandManager at Awake.
 */
using UnityEngine;
using System.Collections;

public class DoorController : MonoBehaviour {

	public GameObject leftDoor;
	public GameObject rightDoor;

	void Awake () {
		DoorCharacterDemandManager.doorController = this;
	}


	public void OpenDoor (){
		StartCoroutine (OpenDoorAnim ());
	}

	public void CloseDoor (){
		StartCoroutine (CloseDoorAnim ());
	}

	IEnumerator OpenDoorAnim(){
		iTween.MoveTo (leftDoor, iTween.Hash ("time", 1, "x", -7.14f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (rightDoor, iTween.Hash ("time", 1, "x", -2.27f, "easeType", iTween.EaseType.linear));

		// The wait matches the one-second tween, so the demand appears only once the doors are
		// fully open.
		yield return new WaitForSeconds (1);

		if (!ProjectManager.isCheckOut) {
			DoorCharacterDemandManager.demandController.ShowDemand ();
		}

	}

	IEnumerator CloseDoorAnim(){
		iTween.MoveTo (leftDoor, iTween.Hash ("time", 1, "x", -6.12f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (rightDoor, iTween.Hash ("time", 1, "x", -2.84f, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (1);

		DoorCharacterDemandManager.demandController.HideDemand ();
	}

}
