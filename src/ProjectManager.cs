using UnityEngine;

/// <summary>
/// Shared registry the controllers fill in their Awake or Start, the state that crosses scenes,
/// and small helpers for sounds, buttons, colliders, sprites and drags.
/// </summary>
public static class ProjectManager
{
	public static ActivateNextIcon activateNextIcon;
	public static ActiveThisInScene activeInScene;
	public static CheckOutSceneController checkOutSceneController;
	public static CoffeeSceneController coffeeSceneController;
	public static DecorController decorController;
	public static DoorCharacterDemandManager doorCharacterDemandManager;
	public static ShakeController shakeController;
	public static SceneSwapControl sceneSwapControl;
	public static CompletionParticle complParticle;
	public static HandIndicator handIndicator;
	public static SoundManager MFX;

	// Index into the checkout sprites: 0 coffee, 1 donut, 2 milkshake.
	public static int itemIndex;
	public static bool checkoutItemPos;
	public static bool activateCreamClick;
	public static bool isFromCream;
	public static int randomlyDemandedIndex;
	public static bool isCheckOut;
	public static bool isFromGamePlay;

	/// <summary>
	/// The packet scenes play the completion particle under this name.
	/// </summary>
	public static CompletionParticle packetParticle {
		get { return complParticle; }
	}

	public static void PlaySound (SoundName name, bool loop = false, float delay = 0)
	{
		MFX.PlaySound (name, loop, delay);
	}

	public static void StopSound (SoundName name)
	{
		MFX.StopSound (name);
	}

	public static void EnableDisableButtonFunctionality (GameObject button, bool value)
	{
		button.GetComponent<tk2dButton> ().enabled = value;
	}

	public static void EnableDisableBoxCollider (GameObject obj, bool value)
	{
		obj.GetComponent<BoxCollider> ().enabled = value;
	}

	public static void EnableDisableSpriteRenderer (GameObject obj, bool value)
	{
		obj.GetComponent<SpriteRenderer> ().enabled = value;
	}

	public static void EnableDisableDrag (GameObject obj, bool value)
	{
		obj.GetComponent<bottleDraging> ().enabled = value;
		obj.GetComponent<Collider2D> ().enabled = value;
	}
}
