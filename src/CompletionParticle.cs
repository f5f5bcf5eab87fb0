/*
 * Plays every child ParticleSystem with a sound. When treatmentCompleted is assigned, it also
 * marks the scene complete, shows that object for 3.5 seconds and then loads scene 2. It registers
 * in ProjectManager at Start and survives scene loads.
 */
using UnityEngine;
using System.Collections;

public class CompletionParticle : MonoBehaviour {

	public GameObject treatmentCompleted;

	// Use this for initialization
	void Start () {
		ProjectManager.complParticle = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void PlayParticleAtPos(Vector2 pos){
		this.gameObject.transform.position = pos;
		PlayParticle ();
	}

	public void PlayParticle(){
        ProjectManager.PlaySound(SoundName.sprinkle, false,0);
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            this.gameObject.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
        }
        StartCoroutine (Wait ());
	}

	/// <summary>
	/// Without treatmentCompleted the coroutine ends at once, so only the particles and the sound
	/// play.
	/// </summary>
	IEnumerator Wait(){
		if (treatmentCompleted != null) {
			SceneLoader.SceneCompletedUpdateSelectionScene ();

			treatmentCompleted.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			ProjectManager.isFromGamePlay = true;
			yield return new WaitForSeconds (3f);
			treatmentCompleted.SetActive (false);
			SceneLoader.LoadScene (2);
		}
	}
}
