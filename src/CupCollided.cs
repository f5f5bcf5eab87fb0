/*
 * Manages the cup that sits under the coffee machine. A drag preview toggles the hint and this
 * cup's renderer. A collision locks the cup in place and enables the power button, and pressing it
 * plays the pour animation before pointing the player at checkout. The component stores itself in
 * CoffeeSceneController.orgCupCollided at Awake.
 */
using UnityEngine;
using System.Collections;

public class CupCollided : MonoBehaviour {

	/// <summary>
	/// Once this is true, OffOrgCup and OnOrgCup no longer change the cup or the hint, so a placed
	/// cup stays shown.
	/// </summary>
	bool isCollided;
	public GameObject draggableCup;

	public GameObject cupAnimObj;
	public GameObject coffeHandIndicator;
	public GameObject onOffButton;
	public GameObject onOffIndicator;
	public float playCoffeAnimForTime = 1;

	void Awake () {
		CoffeeSceneController.orgCupCollided = this;
	}

    void CupCollidePlayAnim() {
        ProjectManager.PlaySound(SoundName.Drag_Drop, false, 0);
		isCollided = true;
        ProjectManager.EnableDisableSpriteRenderer(this.gameObject, true);
		this.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
	
		// Disabling drag also hides the draggable copy, leaving only this cup visible.
		SetCupDrag (false);
		ProjectManager.EnableDisableButtonFunctionality (onOffButton, true);
		onOffIndicator.SetActive (true);
	}

	void OffOrgCup(){
		if (!isCollided) {
            ProjectManager.EnableDisableSpriteRenderer(this.gameObject, false);
			SetHandIndication (true);
		}
	}
	void OnOrgCup(){
		if(!isCollided){
            ProjectManager.EnableDisableSpriteRenderer(this.gameObject, true);
			SetHandIndication (false);
		}
	}

	void OnPowerCoffeeClick(){
		onOffIndicator.SetActive (false);
		ProjectManager.EnableDisableButtonFunctionality (onOffButton, false);
		StartCoroutine (PlayCoffeAnim ());
	}

	public void SetHandIndication(bool value){
		coffeHandIndicator.SetActive (value);
	}

	public void SetCupDrag(bool value){
        ProjectManager.EnableDisableSpriteRenderer(draggableCup, value);
        ProjectManager.EnableDisableDrag(draggableCup, value);
	}

	IEnumerator PlayCoffeAnim(){
		
		ProjectManager.PlaySound (SoundName.milk, false, 0);
		cupAnimObj.SetActive (true);
		yield return new WaitForSeconds (playCoffeAnimForTime);
		cupAnimObj.SetActive (false);

		// After the animation, the hint moves to the checkout position and checkout becomes the
		// enabled click, since ActivateClick first turns the other clicks off.
		ProjectManager.handIndicator.ShowHandIndicator (ProjectManager.doorCharacterDemandManager.Position (NameOfPosition.checkOut));
		ProjectManager.doorCharacterDemandManager.ActivateClick (NameOfPosition.checkOut);
	}
}
