using UnityEngine;

/// <summary>
/// On "Check Links": brings back the cross-promotion object that ActiveThisInScene hides outside
/// the main menu.
/// </summary>
public class CheckLink : MonoBehaviour {

	void CheckNow () {
		ProjectManager.activeInScene.gameObject.SetActive (true);
	}
}
