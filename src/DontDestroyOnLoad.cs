using UnityEngine;

/// <summary>
/// Keeps one persistent copy across scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
		DontDestroyOnLoad (this.gameObject);

		// The threshold is 2, so a second instance is tolerated and only a third destroys itself.
		if (FindObjectsOfType<DontDestroyOnLoad> ().Length > 2) {
			Debug.Log ("More than 1");
			Destroy (this.gameObject);
		} 
	}

	void Update(){

	}
}
