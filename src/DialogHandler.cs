/*
 * Runs the menu dialogs. On build index 1, Escape disables ButtonsToDeactivate and opens the rate
 * dialog until it has been used, then the exit dialog. At Start it re-enables
 * ProjectManager.activeInScene, and when the RemoveAds preference is 1 it removes the banner and
 * the ad-related objects. Each show method hides the other two dialogs, and CloseDialog hides all
 * three and restores the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogHandler : MonoBehaviour {

	public GameObject ExitDialog;
	public GameObject RateUsDialog;
    public GameObject adFreeDialog;
	public GameObject[] ButtonsToDeactivate;



    // Use this for initialization
    void Start()
    {
        if (ProjectManager.activeInScene != null)
        {
            ProjectManager.activeInScene.ActivateThisObject(true);
        }
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();

            Destroy(GameObject.Find("ad-free"));

            Destroy(GameObject.Find("Canvas Potrait"));
            Destroy(GameObject.Find("Check Links"));

            // Destroys the objects named Banner1 to Banner6, since the upper bound of 7 is
            // exclusive.
            for (int i = 1; i < 7; i++)
            {
                Destroy(GameObject.Find("Banner" + i));
            }
        }
    }
	
	// Update is called once per frame
	void Update () {

		// Escape is ignored while AppController.isDialogue is set.
		if (!AppController.isDialogue) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				if (Application.loadedLevel == 1) {
					Enable_Disable_Buttons (false);
					// A missing RateUs key reads as 0, and GoToPlayStore is what sets it to 1.
					if (PlayerPrefs.GetInt ("RateUs") == 0) {
						ShowRateUsDialog ();
					} else {
						ShowExitDialog ();
					}
				}
			}
		}
	}



	void CloseDialog() {
        Debug.Log("CloseDialog");
		Enable_Disable_Buttons (true);
		ExitDialog.SetActive (false);
		RateUsDialog.SetActive (false);
        adFreeDialog.SetActive (false);
	}

	void ExitApplication() {
		Application.Quit ();
	}

	void ShowExitDialog() {
		ExitDialog.SetActive (true);
        adFreeDialog.SetActive(false);
		RateUsDialog.SetActive (false);
	}

	void ShowRateUsDialog() {
		Enable_Disable_Buttons (false);
		ExitDialog.SetActive (false);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(true);
	}

    public void ShowAdFreeDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(true);
    }

	void GoToPlayStore(){
		// The flag is set before the store opens, so only the first call acts and later calls do
		// nothing.
		if (PlayerPrefs.GetInt ("RateUs") == 0) {
			Debug.LogError ("Going To PlayStore");
			PlayerPrefs.SetInt ("RateUs", 1);
			CloseDialog ();
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bakerygame");
		}
	}

	void PlayButton() {
		Application.LoadLevel (2);
	}

	public void Enable_Disable_Buttons(bool value){
		foreach (GameObject go in ButtonsToDeactivate) {

			// Objects with a 3D BoxCollider are toggled through it; any other entry must carry a
			// UI Button, and its name is logged.
			if (go.transform.GetComponent<BoxCollider> () != null) {
				go.transform.GetComponent<BoxCollider> ().enabled = value;
			} else {
				Debug.LogError (go.name);
				go.transform.GetComponent<Button> ().enabled = value;
			}
		}
	}

	public void PrivacyPolicy(){
		Application.OpenURL ("https://privacy.example/bakerygame/privacy-policy");
	}

}
