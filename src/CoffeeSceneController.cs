/*
 * Registers itself in ProjectManager and toggles the coffee machine's clickability together with
 * dragging of the cup held in the static orgCupCollided, which CupCollided sets in Awake.
 */
using UnityEngine;

public class CoffeeSceneController : MonoBehaviour {
	
	public GameObject coffeeMachine;

	public static CupCollided orgCupCollided;

	void Awake () {
		ProjectManager.coffeeSceneController = this;
	}

	void StartIndicatingCupToDrag(){
		// Resets itemIndex to 0 before the cup drag hint starts.
		ProjectManager.itemIndex = 0;
		orgCupCollided.SetHandIndication (true);
        ProjectManager.handIndicator.HideHandIndicator();
        ProjectManager.EnableDisableButtonFunctionality(coffeeMachine, false);
	}

	public void MakeCoffeMachineClickable(bool value){
		ProjectManager.EnableDisableButtonFunctionality (coffeeMachine, value);
		orgCupCollided.SetCupDrag (value);
	}
}
