/*
 * Each enabled icon registers itself in ProjectManager. Unless isLastIcon is set, Activate or
 * ActivateLipStick shows NextIcon and hides this icon or its parent.
 */
using UnityEngine;

public class ActivateNextIcon : MonoBehaviour {

	public GameObject NextIcon;

	public bool isLastIcon;

	void OnEnable(){
		ProjectManager.activateNextIcon = this;
	}

	public void Activate(){
		if (!isLastIcon) {
			NextIcon.SetActive (true);
			this.gameObject.SetActive (false);
		} 
	}

	public void ActivateLipStick(){
		if (!isLastIcon) {
			NextIcon.SetActive (true);
			this.gameObject.transform.parent.gameObject.SetActive (false);
		} 
	} 
}
