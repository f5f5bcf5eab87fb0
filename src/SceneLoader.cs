using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneLoader
{
	public static void LoadScene (int index)
	{
		SceneManager.LoadScene (index);
	}

	public static void LoadScene (string name)
	{
		SceneManager.LoadScene (name);
	}

	/// <summary>
	/// Marks the current scene as completed before play goes back to the selection scene.
	/// </summary>
	public static void SceneCompletedUpdateSelectionScene ()
	{
		PlayerPrefs.SetInt ("Completed_" + SceneManager.GetActiveScene ().name, 1);
	}
}
