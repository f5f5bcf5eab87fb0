/*
 * Drives the door to the item-arranging scene and the recipe buttons. A PlayerPrefs flag, set to 1
 * by ArrangeItemScene just before it leaves, decides at startup whether the door is still offered.
 * The buttons either open a recipe panel or load a mixing scene. Awake registers the instance in
 * ProjectManager before Start reads the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwapControl : MonoBehaviour {

	public GameObject doorForArrangeItemScene;
	public GameObject cupCakeScene;
	public GameObject cookieScene;
	public GameObject donutScene;

	void Awake()
	{
		// Registering in Awake lets other objects' Start methods in the scene reach this instance
		// through ProjectManager.
		ProjectManager.sceneSwapControl = this;
	}

	void Start () 
	{
		 Debug.Log(PlayerPrefs.GetInt ("doorArrangeItemScene"));

		// A missing key reads as 0, so on first run the door is clickable and its collider is on.
		if (PlayerPrefs.GetInt ("doorArrangeItemScene") == 0)
		{
			
			ProjectManager.EnableDisableButtonFunctionality (doorForArrangeItemScene, true);
			ProjectManager.EnableDisableBoxCollider (doorForArrangeItemScene, true);

		}

		else 
		{
			DeAactivateArrangeItemButton ();

			// Flag already set: outside checkout the door stays disabled and recipe selection
			// resumes; in checkout the hand points at the checkout position and checkout becomes
			// clickable.
			if(!ProjectManager.isCheckOut)
			{
				ProjectManager.EnableDisableButtonFunctionality (doorForArrangeItemScene, false);
				ProjectManager.EnableDisableBoxCollider (doorForArrangeItemScene, false);
				ProjectManager.doorCharacterDemandManager.OnRecipeSelection ();
			}
			else
			{
				Debug.Log("Inside Else for Dummy CheckOut");
				ProjectManager.handIndicator.ShowHandIndicator(ProjectManager.doorCharacterDemandManager.Position(NameOfPosition.checkOut));
				ProjectManager.checkOutSceneController.MakeCheckOutClickable(true);
				ProjectManager.doorCharacterDemandManager.SetCharacterForisCheckOutHelper();
			}
		}
			
	}

	public void ArrangeItemScene ()
	{
		PlayerPrefs.SetInt ("doorArrangeItemScene",1);
		SceneLoader.LoadScene("Item_place_scene");
	}

	public void OnCookieScene()
	{
		cookieScene.SetActive (true);
	}

	public void OnClickCookieScene()
	{
		SceneManager.LoadScene ("Mixing_Cookie");	
	}

	public void OnCupCakeScene()
	{
		cupCakeScene.SetActive (true);
	}

	public void OnClickCupCakeScene()
	{
		SceneManager.LoadScene ("Mixing_CupCake");	
	}

	public void OnDonutScene()
	{
		donutScene.SetActive (true);
	}

	public void OnClickDonutScene()
	{
		SceneManager.LoadScene ("Mixing_dount");	
	}

	private void DeAactivateArrangeItemButton()
	{
		ProjectManager.handIndicator.HideHandIndicator ();
		ProjectManager.handIndicator.HideTransparentBG ();

		ProjectManager.EnableDisableButtonFunctionality (doorForArrangeItemScene, false);
	}

}
