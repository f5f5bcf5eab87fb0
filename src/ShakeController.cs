/*
 * Shows or hides the shake panel and toggles its button; Awake registers the instance in
 * ProjectManager. ActivateShakeScene is private and also hides the hand indicator.
 */
using UnityEngine;

public class ShakeController : MonoBehaviour {

	public GameObject shakeScene;

	public GameObject shakeButton;

	// Use this for initialization
	void Awake () {
		ProjectManager.shakeController = this;
	}
	
	void ActivateShakeScene () {
		shakeScene.SetActive (true);
		ProjectManager.handIndicator.HideHandIndicator ();
	
	}

	public void DeActivateShakeScene()
	{
		shakeScene.SetActive (false);
		MakeShakeClickable (false);
	}

	public void MakeShakeClickable(bool value)
	{
		ProjectManager.EnableDisableButtonFunctionality (shakeButton,value);
	}
}
