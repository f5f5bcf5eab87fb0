using UnityEngine;

/// <summary>
/// Keeps one persistent copy across scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
		DontDestroyOnLoad (this.gameObject);

		// A second instance, from a scene loaded again, destroys itself.
		if (FindObjectsOfType<DontDestroyOnLoad> ().Length > 1) {
			Debug.Log ("More than 1");
			Destroy (this.gameObject);
		} 
	}

	void Update(){

	}
}
