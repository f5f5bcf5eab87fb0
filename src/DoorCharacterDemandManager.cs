/*
 * Acts as the hub between the door, character and demand components, whose static fields those
 * components fill (DemandController and DoorController do so in Awake). It also registers itself
 * in ProjectManager. Other scripts call its helpers to move the character, get hint positions and
 * enable clicks.
 */
using UnityEngine;

public class DoorCharacterDemandManager : MonoBehaviour {

	public static DemandController demandController;
	public static DoorController doorController;
	public static CharacterControl characterController;
	public static WhichCharacter whichcharacter;

	public GameObject recipeSelection;

	void Awake () {
        pan_activate_telrara.msg = null;
        // Fixes the camera aspect at 16:9, since 1.7777778 ≈ 16/9.
        Camera.main.aspect = 1.7777778f;
		ProjectManager.doorCharacterDemandManager = this;
	}

	public void BeginGamePlay(){
		
		ProjectManager.MFX.StopAll ();

        // Music starts when IsSoundOn is missing or holds any value other than 1.
        if (PlayerPrefs.GetInt("IsSoundOn") != 1)
        {
            ProjectManager.PlaySound(SoundName.BGM_Game_Play, true, 0);
        }
		

		recipeSelection.SetActive (false);
		whichcharacter.SetCharacter ();
		characterController.MoveCharacterIn ();
	}

	public void OnRecipeSelection(){

		ProjectManager.MFX.StopAll ();
        
        if (PlayerPrefs.GetInt("IsSoundOn") != 1)
        {
            ProjectManager.PlaySound(SoundName.selection, true, 0);
        }
		

		recipeSelection.SetActive (true);	
	}


	public Vector2 Position(NameOfPosition pos){
		// Looks up hintPositions by the enum's integer value, not by the nameOfPosition stored in
		// each entry.
		return demandController.hintPositions [(int) pos].positionObject.transform.position;
	}

	public void ActivateClick(NameOfPosition pos){
		demandController.ActivateRespectiveClick (pos);
	}

	public void MoveCharacterOutHelper(){
		characterController.MoveCharacterOut ();
	}
	public void SetCharacterForisCheckOutHelper(){
		whichcharacter.SetCharacterForisCheckOut ();
		characterController.MoveCharacterIn ();
	}
		
}
