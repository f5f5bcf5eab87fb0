/*
 * Records the chosen index in ProjectManager and then starts gameplay via the demand manager.
 */
using UnityEngine;

public class RecipeSelection : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	public void SetThinkingBubble(int index)
	{
		ProjectManager.randomlyDemandedIndex = index;
		ProjectManager.doorCharacterDemandManager.BeginGamePlay ();
	}
}
