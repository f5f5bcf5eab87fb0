using UnityEngine;

/// <summary>
/// Plays the game's sounds, one AudioSource per SoundName so each can loop and stop on its own.
/// The first live copy registers itself, so the one DontDestroyOnLoad keeps stays the one played.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource[] sources;

	void Awake () {
		if (ProjectManager.MFX == null) ProjectManager.MFX = this;
		sources = new AudioSource[System.Enum.GetValues (typeof(SoundName)).Length];
		for (int i = 0; i < sources.Length; i++) {
			sources [i] = gameObject.AddComponent<AudioSource> ();
		}
	}

	public void PlaySound (SoundName name, bool loop, float delay) {
		sources [(int)name].loop = loop;
		sources [(int)name].PlayDelayed (delay);
	}

	public void StopSound (SoundName name) {
		sources [(int)name].Stop ();
	}

	public void StopAll () {
		foreach (AudioSource source in sources) {
			source.Stop ();
		}
	}
}
