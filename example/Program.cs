// The start: plays one coffee order in the Shop as a player would, doing the host's part (building
// the scene, stepping frames, pressing and dragging the pointer) and printing what the game does.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	static void Step (string what)
	{
		Console.WriteLine ();
		Console.WriteLine ("== " + what);
	}

	/// <summary>
	/// Find returns only an active object, so a name that is hidden or destroyed gives null here
	/// and the transform read throws.
	/// </summary>
	static Vector2 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	/// <summary>
	/// Reads the hand through ProjectManager.handIndicator. HandIndicator's Awake sets that, so the
	/// Shop must be loaded first.
	/// </summary>
	static string Hand ()
	{
		GameObject hand = ProjectManager.handIndicator.hand;
		return hand.activeSelf ? "hand points at " + hand.transform.position : "hand hidden";
	}

	public static int Main ()
	{
		Host.Reset ();
		// Only the Shop has a builder; Main Menu is registered with none.
		Host.AddScene ("Main Menu", 1, null);
		Host.AddScene ("Shop", 2, ShopScene.Build);
		// Basics makes the Main Camera, which the pointer position is read through, and the sound
		// manager that ProjectManager.PlaySound reaches as MFX.
		Host.Build (ShopScene.Basics);

		Step ("A returning player opens the Shop");
		// Set before the load, so the Shop's scripts can read it as they start.
		PlayerPrefs.SetInt ("doorArrangeItemScene", 1);
		Host.Load ("Shop");
		Host.Frame ();
		Console.WriteLine ("recipe selection open: " + GameObject.Find ("RecipeSelection").activeSelf);

		Step ("Pick coffee");
		// The recipe is picked by calling RecipeSelection directly, not by a press; the cast turns
		// coffee into index 0.
		GameObject.Find ("RecipeSelection").GetComponent<RecipeSelection> ().SetThinkingBubble ((int)NameOfPosition.coffee);
		Host.Run (3);
		Console.WriteLine ("customer at " + At ("Character") + ", demand: " + GameObject.Find ("DemandBubble").GetComponent<SpriteRenderer> ().sprite
			+ ", coffee machine clickable: " + GameObject.Find ("CoffeeMachine").GetComponent<tk2dButton> ().enabled + ", " + Hand ());

		Step ("Press the coffee machine, drag the cup onto the target, press power");
		// The machine's button sends StartIndicatingCupToDrag to CoffeeSceneController, as
		// ShopScene wires it.
		Host.Click (At ("CoffeeMachine"));
		Console.WriteLine ("cup hint shown: " + GameObject.Find ("CoffeeHand").activeSelf);
		// On overlap the cup's bottleDraging sends CupCollidePlayAnim to TargetCup. It also sends
		// OnOrgCup when pressed and OffOrgCup when released.
		Host.Drag (At ("Cup"), At ("TargetCup"));
		Console.WriteLine ("cup landed: " + GameObject.Find ("TargetCup").GetComponent<SpriteRenderer> ().enabled + ", power clickable: " + GameObject.Find ("PowerButton").GetComponent<tk2dButton> ().enabled);
		Host.Click (At ("PowerButton"));
		Host.Run (1.2f);
		// An itemIndex of 0 selects the coffee sprite at the till.
		Console.WriteLine ("itemIndex " + ProjectManager.itemIndex + ", till clickable: " + GameObject.Find ("TillButton").GetComponent<tk2dButton> ().enabled + ", " + Hand ());

		Step ("Press the till and drag the coffee onto the belt");
		Host.Click (At ("TillButton"));
		Console.WriteLine ("till item shows " + GameObject.Find ("Item").GetComponent<SpriteRenderer> ().sprite);
		// Once Item overlaps the CheckOut box, its bottleDraging sends PlayCheckOutAnimation.
		Host.Drag (At ("Item"), At ("CheckOut"));
		Host.Run (8.5f);
		Console.WriteLine ("item at " + At ("Item") + ", receipt at " + At ("BillMask") + ", coins shown: " + GameObject.Find ("C_30").GetComponent<SpriteRenderer> ().enabled);

		Step ("Take the coins in order");
		// The order matters: each slot's DestroyObj names the next coin in this list as the next
		// draggable, and C_30's slot is the last checkout.
		foreach (string coin in new [] { "C_5", "C_10", "C_20", "C_30" }) {
			Host.Drag (At (coin), At ("Slot" + coin));
			// A destroyed object compares equal to null, and Find skips it.
			Console.WriteLine (coin + " taken: " + (GameObject.Find (coin) == null));
		}
		Console.WriteLine ("bag shown: " + GameObject.Find ("AfterCheckOutScene").activeSelf + ", particle playing: " + GameObject.Find ("Particle").GetComponent<ParticleSystem> ().isPlaying);

		Step ("Drag the bag to the customer");
		// Character's ClothCollisionDetector watches the bag and sends
		// OnCollisionMoveCharacterAndReloadScene to the belt's controller.
		Host.Drag (At ("Bag"), At ("Character"));
		Host.Run (3.5f);
		Host.Frame ();
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name + " reloaded, recipe selection open for the next customer: " + GameObject.Find ("RecipeSelection").activeSelf);
		Console.WriteLine (Host.exceptions.Count == 0 ? "Done." : Host.exceptions.Count + " script exceptions.");
		// Exits with 1 when any script exception was recorded in Host.exceptions.
		return Host.exceptions.Count == 0 ? 0 : 1;
	}
}
