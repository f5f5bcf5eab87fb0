/*
 * Drives the Shop scene end to end through a test host. Each test sets saved preferences or
 * ProjectManager static state, loads the scene, then feeds it simulated clicks, drags and elapsed
 * time. It then asserts on scene objects, sounds and which buttons are enabled. Helpers cover
 * opening the shop, ordering through the recipe picker and checking where the pointing hand sits.
 * The milkshake test builds its own station objects inside Host.Build before it orders.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Each access goes back through ProjectManager, with nothing cached, so these point at the
	/// objects of whichever Shop scene is loaded at the time.
	/// </summary>
	static GameObject Hand { get { return ProjectManager.handIndicator.hand; } }
	static GameObject Recipes { get { return ProjectManager.doorCharacterDemandManager.recipeSelection; } }

	/// <summary>
	/// With the default true it stores 1 under "doorArrangeItemScene" so the shop opens as a return
	/// visit. With false the preference is left as it was, which the first test uses for a first
	/// visit. One Host.Frame then runs after the load, before the caller asserts.
	/// </summary>
	static void OpenShop (bool returning = true)
	{
		if (returning) PlayerPrefs.SetInt ("doorArrangeItemScene", 1);
		Host.Load ("Shop");
		Host.Frame ();
	}

	/// <summary>
	/// Casts the enum to the index SetThinkingBubble takes, then runs 3 s. By 3.0 s the demand
	/// bubble has shrunk to zero scale (it is still 0.8 at 2.4 s), so the customer and station
	/// state are settled.
	/// </summary>
	static void Order (NameOfPosition item)
	{
		Recipes.GetComponent<RecipeSelection> ().SetThinkingBubble ((int)item);
		Host.Run (3);
	}

	/// <summary>
	/// Casting to Vector2 drops z, so only the hand's x and y must match the named hint object.
	/// </summary>
	static void AssertHandAt (string hint)
	{
		Assert.True (Hand.activeSelf);
		Assert.Equal (At (hint), (Vector2)Hand.transform.position);
	}

	[Fact]
	public void ArrangeItemsDoorOnTheFirstVisitRecipeSelectionAfter ()
	{
		// On a first visit the picker stays hidden, and the door writes 1 to the preference and
		// loads Item_place_scene.
		OpenShop (false);
		Assert.False (Recipes.activeSelf);
		Host.Click (At ("ArrangeItemsDoor"));
		Assert.Equal (1, PlayerPrefs.GetInt ("doorArrangeItemScene"));
		Assert.Equal ("Item_place_scene", Scene ());

		// On a return visit the picker shows with the selection sound, and the same door click
		// keeps the scene on Shop.
		OpenShop ();
		Assert.True (Recipes.activeSelf);
		Assert.True (Playing (SoundName.selection));
		Host.Click (At ("ArrangeItemsDoor"));
		Assert.Equal ("Shop", Scene ());
	}

	[Fact]
	public void PickedRecipeBringsACustomerAndOpensOnlyItsStation ()
	{
		OpenShop ();
		// Calls SetThinkingBubble directly, not through Order, so the bubble can be sampled
		// mid-animation: x scale 0.8 at 2.4 s, then 0 after 0.6 s more.
		Recipes.GetComponent<RecipeSelection> ().SetThinkingBubble ((int)NameOfPosition.coffee);
		Host.Run (2.4f);
		Assert.Equal ("coffee", Get<SpriteRenderer> ("DemandBubble").sprite.name);
		Assert.Equal (0.8f, Find ("DemandBubble").transform.localScale.x, 2);
		Host.Run (0.6f);
		Assert.Equal (0, Find ("DemandBubble").transform.localScale.x, 2);
		Assert.True (Playing (SoundName.BGM_Game_Play));
		Assert.False (Playing (SoundName.selection));
		Assert.False (Recipes.activeSelf);
		// The trailing 2 compares to two decimal places.
		Assert.Equal (0.82f, At ("Character").x, 2);
		// Exactly one character look may be active.
		Assert.Single (Get<WhichCharacter> ("Character").characters, c => c.activeSelf);
		Assert.Equal (-7.14f, At ("LeftDoor").x, 2);
		AssertHandAt ("Hint_coffee");
		// Only the station matching the order is clickable.
		Assert.True (Get<tk2dButton> ("CoffeeMachine").enabled);
		Assert.False (Get<tk2dButton> ("TillButton").enabled);
		Assert.False (Get<tk2dButton> ("ShakeButton").enabled);
	}

	[Fact]
	public void SoundSettingOfOneKeepsTheMusicOff ()
	{
		// A stored value of 1 silences both the selection sound and the game music.
		PlayerPrefs.SetInt ("IsSoundOn", 1);
		OpenShop ();
		Assert.False (Playing (SoundName.selection));
		Order (NameOfPosition.coffee);
		Assert.False (Playing (SoundName.BGM_Game_Play));
	}

	[Fact]
	public void CoffeeIsPouredIntoTheDroppedCupAndTheTillIsNext ()
	{
		OpenShop ();
		Order (NameOfPosition.coffee);
		Host.Click (At ("CoffeeMachine"));
		Assert.NotNull (Find ("CoffeeHand"));
		Assert.False (Hand.activeSelf);

		// home records the cup's starting spot so the snap back after a missed drop can be
		// checked.
		Vector2 home = At ("Cup");
		Host.Press (home);
		Assert.True (Get<SpriteRenderer> ("TargetCup").enabled);
		Assert.Null (Find ("CoffeeHand"));
		// Dropping at (-5.5, 2), away from the target, hides the highlight, brings CoffeeHand back
		// and returns the cup to home.
		Host.Move (new Vector2 (-5.5f, 2));
		Host.Release ();
		Assert.False (Get<SpriteRenderer> ("TargetCup").enabled);
		Assert.NotNull (Find ("CoffeeHand"));
		Assert.Equal (home, At ("Cup"));

		// A drag onto TargetCup lands the cup: the target sprite shows and the loose cup hides.
		Host.Drag (home, At ("TargetCup"));
		Assert.True (Get<SpriteRenderer> ("TargetCup").enabled);
		Assert.False (Get<SpriteRenderer> ("Cup").enabled);
		Host.Click (At ("PowerButton"));
		Assert.NotNull (Find ("CupAnim"));
		// 1.1 s lets CupAnim finish and be removed. itemIndex is then 0 and only the till is
		// enabled.
		Host.Run (1.1f);
		Assert.Null (Find ("CupAnim"));
		Assert.Equal (0, ProjectManager.itemIndex);
		AssertHandAt ("Hint_checkOut");
		Assert.True (Get<tk2dButton> ("TillButton").enabled);
		Assert.False (Get<tk2dButton> ("CoffeeMachine").enabled);
		Assert.False (Get<tk2dButton> ("PowerButton").enabled);
	}

	[Fact]
	public void MilkshakeIsBlendedAndTheTillIsNext ()
	{
		OpenShop ();
		// Host.Build wires the station by hand. Each of the four ingredients spawns the scoop and
		// names milk as its next packet. The milk's shake script plays the pour animator and then
		// shows the hidden blender button. The button swaps the background to the "blending"
		// sprites.
		GameObject scene = ProjectManager.shakeController.shakeScene;
		var ingredients = new Drag_object[4];
		GameObject milk = null, pour = null, blend = null;
		Host.Build (() => {
			ShopScene.SpriteBox ("Indicator", 0, -3, scene, false, false);
			ShopScene.SpriteBox ("milk_s", 0, 3, scene, true, false);
			ShopScene.Make ("Rotate", 0, 2, scene).AddComponent<iTweenMoveHelper> ().enabled = false;
			GameObject scoop = ShopScene.Make ("Scoop", 0, 0, scene, false);
			GameObject button = ShopScene.SpriteBox ("BlenderButton", 5, 0, scene);
			button.SetActive (false);
			milk = ShopScene.SpriteBox ("Milk", 5, -2.5f, scene);
			milk.SetActive (false);
			for (int i = 0; i < 4; i++) {
				GameObject item = ShopScene.Make ("Ingredient" + i, -3, 3, scene);
				item.AddComponent<Button> ();
				ingredients [i] = item.AddComponent<Drag_object> ();
				ingredients [i].MyPrefeb = scoop;
				ingredients [i].NextPacket = milk;
			}
			milk.AddComponent<Drag_object> ();
			pour = ShopScene.Make ("Pour", 3, -1, scene);
			pour.AddComponent<Animator> ().enabled = false;
			Script_MilkShake_f shake = milk.AddComponent<Script_MilkShake_f> ();
			shake.str = "milk";
			shake.Animation = pour.GetComponent<Animator> ();
			shake.CurrentPacket = milk;
			shake.NextPacket = button;
			shake.MilkLayer = ShopScene.Make ("MilkLayer", 3, -2, scene, false);
			ShopScene.SpriteBox ("Blender", 3, -2.5f, scene);
			ShopScene.Make ("ItemCollection_1", 0, 0, scene);
			blend = ShopScene.SpriteBox ("Background", 0, 0, scene, true, false);
			btnScript_f blender = button.AddComponent<btnScript_f> ();
			blender.str = "button";
			blender.hand_indicator = ShopScene.Make ("BlenderHand", 5, -1, scene);
			blender.Animation = blender.FadeAnimation = blender.CutterAnimation = shake.Animation;
			blender.backgroundSpriteRenderer = blend.GetComponent<SpriteRenderer> ();
			blender.backgroundSprites = ShopScene.Sprites ("blending");
		});

		Order (NameOfPosition.milkshake);
		AssertHandAt ("Hint_milkshake");
		Assert.False (Get<tk2dButton> ("CoffeeMachine").enabled);
		Host.Click (At ("ShakeButton"));
		Assert.True (scene.activeSelf);
		// milk stays hidden until all four ingredients have had Onclick and the AnimationEnd
		// message. Afterwards Rotate holds 4 children, one per ingredient.
		foreach (Drag_object item in ingredients) {
			Assert.False (milk.activeSelf);
			item.Onclick ();
			item.SendMessage ("AnimationEnd");
		}
		Assert.True (milk.activeSelf);
		Assert.Equal (4, Find ("Rotate").transform.childCount);
		Assert.False (Get<SpriteRenderer> ("milk_s").enabled);

		// Dropping milk at (3, -4) starts the pour. Milk_Anim stands in for the animation event,
		// and 1.6 s later the carton is gone and milk_s shows.
		Host.Drag (At ("Milk"), new Vector2 (3, -4));
		Assert.True (pour.GetComponent<Animator> ().enabled);
		milk.SendMessage ("Milk_Anim");
		Host.Run (1.6f);
		Assert.False (milk.activeSelf);
		Assert.True (Get<SpriteRenderer> ("milk_s").enabled);

		Host.Click (At ("BlenderButton"));
		Assert.True (Playing (SoundName.gradder));
		Assert.Equal ("blending", blend.GetComponent<SpriteRenderer> ().sprite.name);
		// 8 s of blending closes the shake scene, stops the gradder sound and sets itemIndex to 2.
		Host.Run (8);
		Assert.False (scene.activeSelf);
		Assert.False (Playing (SoundName.gradder));
		Assert.Equal (2, ProjectManager.itemIndex);
		AssertHandAt ("Hint_checkOut");
		Host.Click (At ("TillButton"));
		Assert.Equal ("milkshake", Get<SpriteRenderer> ("Item").sprite.name);
		Assert.Equal (new Vector2 (-4.41f, 0.7f), At ("Item"));
	}

	[Theory]
	[InlineData (NameOfPosition.cookies, "CookiePopup", "OnClickCookieScene", "Mixing_Cookie")]
	[InlineData (NameOfPosition.cup_cake, "CupCakePopup", "OnClickCupCakeScene", "Mixing_CupCake")]
	[InlineData (NameOfPosition.donut, "DonutPopup", "OnClickDonutScene", "Mixing_dount")]
	public void KitchenOrdersOpenTheirPopupWhoseButtonLoadsTheKitchen (NameOfPosition order, string popup, string button, string kitchen)
	{
		// The hint name comes from the enum value, e.g. "Hint_cookies". Sending the popup's button
		// message to SceneSwapControl and running one frame loads the kitchen scene.
		OpenShop ();
		Order (order);
		AssertHandAt ("Hint_" + order);
		Assert.NotNull (Find (popup));
		Find ("SceneSwapControl").SendMessage (button);
		Host.Frame ();
		Assert.Equal (kitchen, Scene ());
	}

	[Fact]
	public void TillScansTakesTheCoinsInOrderAndTheCustomerLeaves ()
	{
		// Setting these before the load starts the shop in checkout with itemIndex 1, shown as a
		// donut. The 2 s wait lets the customer arrive.
		ProjectManager.isCheckOut = true;
		ProjectManager.itemIndex = 1;
		OpenShop ();
		Host.Run (2);
		Host.Click (At ("TillButton"));
		Assert.False (Hand.activeSelf);
		Assert.Equal ("donut", Get<SpriteRenderer> ("Item").sprite.name);

		// Timeline: the drop plays the slider sound. At 3.1 s the item and slider have moved and
		// one price shows. 3 s later the prices and scan layer are hidden and the bill mask is
		// above 0.3. After 2.2 s more, C_30 shows at y -3.
		Host.Drag (At ("Item"), At ("CheckOut"));
		Assert.True (Playing (SoundName.slider));
		Host.Run (3.1f);
		Assert.Equal (-0.11f, At ("Item").x, 2);
		Assert.Equal (-0.65f, At ("SliderLayer").x, 2);
		Assert.True (Get<SpriteRenderer> ("scan layer").enabled);
		Assert.Equal (1, ShownPrices ());
		Host.Run (3);
		Assert.Equal (0, ShownPrices ());
		Assert.False (Get<SpriteRenderer> ("scan layer").enabled);
		Assert.True (At ("BillMask").y > 0.3f);
		Host.Run (2.2f);
		Assert.True (Get<SpriteRenderer> ("C_30").enabled);
		Assert.Equal (-3, At ("C_30").y, 2);

		// Coins go in ascending order. C_10 dropped first stays in place, then C_5, C_10, C_20 and
		// C_30 each vanish on their slots.
		Host.Drag (At ("C_10"), At ("SlotC_10"));
		Assert.NotNull (Find ("C_10"));
		foreach (string coin in new [] { "C_5", "C_10", "C_20", "C_30" }) {
			Host.Drag (At (coin), At ("Slot" + coin));
			Assert.Null (Find (coin));
		}
		// The last coin removes CheckOutScene and starts the particles.
		Assert.Null (Find ("CheckOutScene"));
		Assert.True (Get<ParticleSystem> ("Particle").isPlaying);

		// After the bag is handed over, the customer has moved past x 1 by 1.5 s. By 3.1 s they
		// are at -8, isCheckOut is cleared and the picker is back.
		Host.Drag (At ("Bag"), At ("Character"));
		Host.Run (1.5f);
		Assert.True (At ("Character").x > 1);
		Host.Run (1.6f);
		Assert.False (ProjectManager.isCheckOut);
		Assert.Equal (-8, At ("Character").x);
		Assert.True (Recipes.activeSelf);
	}

	/// <summary>
	/// Counts enabled SpriteRenderers among the direct children of Prices. Every child is expected
	/// to carry one.
	/// </summary>
	static int ShownPrices ()
	{
		Transform prices = Find ("Prices").transform;
		int shown = 0;
		for (int i = 0; i < prices.childCount; i++)
			if (prices.GetChild (i).GetComponent<SpriteRenderer> ().enabled) shown++;
		return shown;
	}

	[Fact]
	public void AfterAKitchenSceneTheSameCustomerComesBackToPay ()
	{
		OpenShop ();
		Order (NameOfPosition.cookies);
		// Records the active look so it can be compared after the round trip.
		GameObject[] looks = Get<WhichCharacter> ("Character").characters;
		string customer = System.Array.Find (looks, c => c.activeSelf).name;
		Find ("SceneSwapControl").SendMessage ("OnClickCookieScene");
		Host.Frame ();
		// What close_box_telrara does once the box is packed.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Shop");
		// SceneManager.LoadScene completes on a later frame, so these values are in place when the
		// reloaded shop starts during Host.Run.
		ProjectManager.itemIndex = 1;
		ProjectManager.isCheckOut = true;
		Host.Run (2);
		looks = Get<WhichCharacter> ("Character").characters;
		// The same look returns to x 0.82 with no demand sprite and the picker hidden. Only the
		// till is enabled, not the door.
		Assert.Equal (customer, System.Array.Find (looks, c => c.activeSelf).name);
		Assert.Equal (0.82f, At ("Character").x, 2);
		Assert.Null (Get<SpriteRenderer> ("DemandBubble").sprite);
		Assert.False (Recipes.activeSelf);
		AssertHandAt ("Hint_checkOut");
		Assert.True (Get<tk2dButton> ("TillButton").enabled);
		Assert.False (Get<tk2dButton> ("ArrangeItemsDoor").enabled);
	}
}
