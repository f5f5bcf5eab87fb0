/*
 * Shows the customer's request bubble and routes the matching interaction. ShowDemand sets the
 * sprite from ProjectManager.randomlyDemandedIndex and scales the bubble up. After one second it
 * places the hand hint at that index's hintPositions entry and enables the matching station.
 * ActivateRespectiveClick first hides the bubble and turns off the coffee, checkout and shake
 * clicks. The instance registers in DoorCharacterDemandManager at Awake.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// DoorCharacterDemandManager.Position indexes hintPositions by the enum's integer value, so the
/// array entries must follow NameOfPosition's order.
/// </summary>
[System.Serializable]
public class HintPositions{
	public NameOfPosition nameOfPosition;
	public GameObject positionObject;
}


public class DemandController : MonoBehaviour {

	public Sprite[] demands;
	public HintPositions[] hintPositions;

	public float demandShowTime = 0.5f;

	void Awake () {
		DoorCharacterDemandManager.demandController = this;
	}

	public void ShowDemand(){
		SetDemand ();

		StartCoroutine (ShowDemandAnim ());
	}

	public void HideDemand(){
		HideDemandAnim ();
	}

	void SetDemand(){
		// randomlyDemandedIndex must be valid for both demands and hintPositions.
		this.gameObject.GetComponent<SpriteRenderer>().sprite = demands [ProjectManager.randomlyDemandedIndex];
	}

	IEnumerator ShowDemandAnim(){
		ProjectManager.PlaySound (SoundName.popup_open, false, 0);
		// The bubble scales to 0.8 over demandShowTime, while the wait below is a fixed 1 second.
		iTween.ScaleTo (this.gameObject, iTween.Hash ("time", demandShowTime, "x", 0.8f, "y", 0.8f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

	    ProjectManager.handIndicator.ShowHandIndicator (hintPositions[ProjectManager.randomlyDemandedIndex].positionObject.transform.position);
        ActivateRespectiveClick (hintPositions[ProjectManager.randomlyDemandedIndex].nameOfPosition);
	}

	void HideDemandAnim(){
		ProjectManager.PlaySound (SoundName.popup_close, false, 0);
		// Hiding takes half of demandShowTime, for example 0.25 seconds at the default 0.5.
		iTween.ScaleTo (this.gameObject, iTween.Hash ("time", demandShowTime/2, "x", 0, "y", 0, "easeType", iTween.EaseType.linear));
	}

	public void ActivateRespectiveClick(NameOfPosition pos){
		// The cookie, cup cake and donut cases switch scenes through sceneSwapControl instead of
		// enabling a click.
		DeActivateAllClicks ();
		switch(pos){
		case NameOfPosition.coffee:
			ActivateCofee ();
			break;
		case NameOfPosition.checkOut:
			ActivateCheckOut ();
			break;
		case NameOfPosition.cookies:
			ActivateCookie ();
			break;
		case NameOfPosition.cup_cake:
			ActivateCupCake ();
			break;
		case NameOfPosition.donut:
			ActivateDonut ();
			break;
        case NameOfPosition.milkshake:
            ActivateShake();
            break;
		}
	}

    void ActivateShake() {
        ProjectManager.shakeController.MakeShakeClickable(true);
    }

	void ActivateCofee(){
		ProjectManager.coffeeSceneController.MakeCoffeMachineClickable (true);
	}

	void ActivateCheckOut(){
		ProjectManager.checkOutSceneController.MakeCheckOutClickable (true);
	}
	void ActivateCookie(){
		ProjectManager.sceneSwapControl.OnCookieScene ();
	}
	void ActivateCupCake(){
		ProjectManager.sceneSwapControl.OnCupCakeScene ();
	}
	void ActivateDonut(){
		ProjectManager.sceneSwapControl.OnDonutScene ();
	}


	public void DeActivateAllClicks(){
		HideDemandAnim ();
		ProjectManager.coffeeSceneController.MakeCoffeMachineClickable (false);
		ProjectManager.checkOutSceneController.MakeCheckOutClickable (false);
        ProjectManager.shakeController.MakeShakeClickable(false);
	}
}
