using UnityEngine;

/// <summary>
/// The hint hand that points at the next station, and the dark background behind the first hint.
/// </summary>
public class HandIndicator : MonoBehaviour {

	public GameObject hand;
	public GameObject transparentBG;

	void Awake () {
		ProjectManager.handIndicator = this;
	}

	public void ShowHandIndicator (Vector2 pos) {
		hand.transform.position = pos;
		hand.SetActive (true);
	}

	public void HideHandIndicator () {
		hand.SetActive (false);
	}

	public void HideTransparentBG () {
		transparentBG.SetActive (false);
	}
}
