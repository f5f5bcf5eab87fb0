using UnityEngine;

/// <summary>
/// Picks which customer looks walk in; the same one comes back to pay after a kitchen scene.
/// </summary>
public class WhichCharacter : MonoBehaviour {

	public GameObject[] characters;

	/// <summary>
	/// Static, so the choice survives the scene loads between ordering and paying.
	/// </summary>
	static int current;

	void Awake () {
		DoorCharacterDemandManager.whichcharacter = this;
	}

	public void SetCharacter () {
		current = Random.Range (0, characters.Length);
		ShowCharacter ();
	}

	public void SetCharacterForisCheckOut () {
		ShowCharacter ();
	}

	void ShowCharacter () {
		for (int i = 0; i < characters.Length; i++) {
			characters [i].SetActive (i == current);
		}
	}
}
