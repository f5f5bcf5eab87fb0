// The host's part for the "Shop" scene: the objects a customer's order goes through, made as the
// scene holds them, with the game's own components and their fields set as the Inspector would.
// Sprites are blank placeholders. The tests build their scenes with the same helpers.
using UnityEngine;

public static class ShopScene
{
	public static GameObject Make (string name, float x, float y, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.transform.position = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	/// <summary>An object with a sprite, shown or hidden, and a box collider, on or off.</summary>
	public static GameObject SpriteBox (string name, float x, float y, GameObject parent = null, bool shown = true, bool collider = true)
	{
		// With collider false the box can't be hit or dragged until a script turns its Collider2D
		// on, as ProjectManager.EnableDisableDrag does.
		GameObject go = Make (name, x, y, parent);
		go.AddComponent<SpriteRenderer> ().enabled = shown;
		go.AddComponent<BoxCollider2D> ().enabled = collider;
		return go;
	}

	/// <summary>A tk2d button: a press on its box sends message to target.</summary>
	public static GameObject Button (string name, float x, float y, GameObject target, string message, bool on = true, GameObject parent = null)
	{
		GameObject go = Make (name, x, y, parent);
		// The button's click area is a 3D BoxCollider, the kind
		// ProjectManager.EnableDisableBoxCollider switches, not the 2D one used for drags.
		go.AddComponent<BoxCollider> ();
		tk2dButton button = go.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		// Buttons made with on false take no presses until a controller calls
		// ProjectManager.EnableDisableButtonFunctionality.
		button.enabled = on;
		return go;
	}

	public static Sprite[] Sprites (params string[] names)
	{
		var sprites = new Sprite[names.Length];
		// Only the names are kept, and their order is the index the scripts use: demands follow
		// NameOfPosition, and the till's sprites follow itemIndex.
		for (int i = 0; i < names.Length; i++) sprites [i] = new Sprite { name = names [i] };
		return sprites;
	}

	/// <summary>The camera and the persistent sound manager that a first scene would leave.</summary>
	public static void Basics ()
	{
		// Camera.main finds the camera by the name "Main Camera", and the pointer's world position
		// depends on it. Build calls Basics as well, so each Shop build adds another camera.
		Make ("Main Camera", 0, 0).AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
		// SoundManager's Awake registers only the first manager in MFX, so a second one is made
		// only while none is registered.
		if (ProjectManager.MFX == null) MakeSoundManager ();
	}

	/// <summary>The sound manager a first scene holds, kept across scene loads.</summary>
	public static GameObject MakeSoundManager ()
	{
		GameObject sound = Make ("SoundManager", 0, 0);
		sound.AddComponent<SoundManager> ();
		sound.AddComponent<DontDestroyOnLoad> ();
		return sound;
	}

	public static void Build ()
	{
		Basics ();
		GameObject hand = Make ("HandIndicator", 0, 0);
		HandIndicator handIndicator = hand.AddComponent<HandIndicator> ();
		// The hand starts hidden as a child of HandIndicator and shows only when ShowHandIndicator
		// moves and activates it.
		handIndicator.hand = Make ("hand", 0, 0, hand, false);
		handIndicator.transparentBG = Make ("TransparentBG", 0, 0, hand);
		GameObject particle = Make ("CompletionParticle", 0, 0);
		particle.AddComponent<CompletionParticle> ();
		Make ("Particle", 0, 0, particle).AddComponent<ParticleSystem> ();

		GameObject swap = Make ("SceneSwapControl", 0, 0);
		SceneSwapControl sceneSwap = swap.AddComponent<SceneSwapControl> ();
		sceneSwap.doorForArrangeItemScene = Button ("ArrangeItemsDoor", 5, 2, swap, "ArrangeItemScene", false);
		// The door stays dead twice over: both its tk2dButton and its BoxCollider are off.
		sceneSwap.doorForArrangeItemScene.GetComponent<BoxCollider> ().enabled = false;
		sceneSwap.cookieScene = Make ("CookiePopup", 0, 0, swap, false);
		sceneSwap.cupCakeScene = Make ("CupCakePopup", 0, 0, swap, false);
		sceneSwap.donutScene = Make ("DonutPopup", 0, 0, swap, false);

		GameObject manager = Make ("DoorCharacterDemandManager", 0, 0);
		// RecipeSelection's object is inactive, so the script added next does not wake until the
		// selection is opened.
		manager.AddComponent<DoorCharacterDemandManager> ().recipeSelection = Make ("RecipeSelection", 0, 0, manager, false);
		manager.GetComponent<DoorCharacterDemandManager> ().recipeSelection.AddComponent<RecipeSelection> ();

		GameObject character = SpriteBox ("Character", -8, -0.5f);
		// The 1×2 box spans y -1.5 to 0.5 at x -8; this is the area the bag must reach at
		// hand-over.
		character.GetComponent<BoxCollider2D> ().size = new Vector2 (1, 2);
		character.AddComponent<CharacterControl> ();
		WhichCharacter which = character.AddComponent<WhichCharacter> ();
		// WhichCharacter picks one of these three with Random.Range(0, 3) and shows only that one.
		which.characters = new [] { Make ("Customer0", -8, -0.5f, character, false), Make ("Customer1", -8, -0.5f, character, false), Make ("Customer2", -8, -0.5f, character, false) };

		DoorController doors = Make ("Doors", 0, 0).AddComponent<DoorController> ();
		doors.leftDoor = Make ("LeftDoor", -6.12f, 0);
		doors.rightDoor = Make ("RightDoor", -2.84f, 0);

		GameObject bubble = Make ("DemandBubble", 1.5f, 2);
		// At zero scale the bubble shows nothing, and any collider under it would be zero-sized.
		bubble.transform.localScale = new Vector3 (0, 0, 1);
		bubble.AddComponent<SpriteRenderer> ();
		DemandController demand = bubble.AddComponent<DemandController> ();
		demand.demands = Sprites ("coffee", "checkOut", "cookies", "cup_cake", "donut", "milkshake");
		// Each hint sits at y 1.5 over its station. Coffee's -4 matches CoffeeMachine at (-4,
		// 1.5), checkOut's 2.5 matches TillButton, and milkshake's 4 matches ShakeButton.
		float[] hintX = { -4, 2.5f, -2, -1, 0, 4 };
		demand.hintPositions = new HintPositions[hintX.Length];
		for (int i = 0; i < hintX.Length; i++)
			demand.hintPositions [i] = new HintPositions { nameOfPosition = (NameOfPosition)i, positionObject = Make ("Hint_" + (NameOfPosition)i, hintX [i], 1.5f) };

		GameObject coffee = Make ("CoffeeSceneController", 0, 0);
		coffee.AddComponent<CoffeeSceneController> ().coffeeMachine = Button ("CoffeeMachine", -4, 1.5f, coffee, "StartIndicatingCupToDrag", false);
		GameObject targetCup = SpriteBox ("TargetCup", -4, -0.5f, null, false);
		// The cup starts hidden with its collider and its drag both off. EnableDisableDrag
		// switches the bottleDraging and the Collider2D together.
		GameObject cup = SpriteBox ("Cup", -5.5f, -0.5f, null, false, false);
		// CupCollided sits on TargetCup and receives the cup's drag messages and the power
		// button's OnPowerCoffeeClick.
		CupCollided cupCollided = targetCup.AddComponent<CupCollided> ();
		cupCollided.draggableCup = cup;
		cupCollided.cupAnimObj = Make ("CupAnim", -4, -0.5f, targetCup, false);
		cupCollided.coffeHandIndicator = Make ("CoffeeHand", -5.5f, -1, null, false);
		cupCollided.onOffButton = Button ("PowerButton", -3, 1.5f, targetCup, "OnPowerCoffeeClick", false);
		cupCollided.onOffIndicator = Make ("PowerIndicator", -3, 1.5f, null, false);
		bottleDraging cupDrag = cup.AddComponent<bottleDraging> ();
		cupDrag.enabled = false;
		cupDrag.detectCollisionWithThisObject = targetCup;
		cupDrag.messageNameOnCollision = "CupCollidePlayAnim";
		// The chained assignment sets both flags true, so the press and the release both reach
		// TargetCup.
		cupDrag.SendMessageOnMouseDown = cupDrag.SendMessageOnMouseUp = true;
		cupDrag.targetMouseUpDown = targetCup;
		cupDrag.messageNameDown = "OnOrgCup";
		cupDrag.messageNameUp = "OffOrgCup";

		GameObject shake = Make ("ShakeController", 0, 0);
		ShakeController shakeController = shake.AddComponent<ShakeController> ();
		shakeController.shakeScene = Make ("ShakeScene", 0, 0, null, false);
		shakeController.shakeButton = Button ("ShakeButton", 4, 1.5f, shake, "ActivateShakeScene", false);

		BuildCheckOut (character);
	}

	static void BuildCheckOut (GameObject character)
	{
		GameObject belt = SpriteBox ("CheckOut", -1.5f, 0.3f);
		// The 2×1 belt spans x -2.5 to -0.5 and y -0.2 to 0.8. The item at -3.5 spans -4 to -3, so
		// nothing overlaps until it is dragged.
		belt.GetComponent<BoxCollider2D> ().size = new Vector2 (2, 1);
		CheckOutSceneController till = belt.AddComponent<CheckOutSceneController> ();
		till.checkOutButton = Button ("TillButton", 2.5f, 1.5f, belt, "ActivateCheckOutScene", false);
		till.checkOutScene = Make ("CheckOutScene", 0, 0, null, false);
		till.afterCheckOutScene = Make ("AfterCheckOutScene", 0, 0, null, false);
		till.spritesToChange = Sprites ("coffee", "donut", "milkshake");
		till.dummySliderLayer = Make ("DummySliderLayer", -2, 0.3f, till.checkOutScene);
		// OrgLayer starts hidden inside the checkout scene, while DummySliderLayer shows; both sit
		// at the same spot.
		till.orgLayer = Make ("OrgLayer", 0, 0, till.checkOutScene, false);
		Make ("SliderLayer", -2, 0.3f, till.orgLayer);
		till.item = SpriteBox ("Item", -3.5f, 0.3f, till.checkOutScene);
		bottleDraging itemDrag = till.item.AddComponent<bottleDraging> ();
		itemDrag.detectCollisionWithThisObject = belt;
		itemDrag.messageNameOnCollision = "PlayCheckOutAnimation";
		SpriteBox ("scan layer", -0.1f, 1, till.checkOutScene, false, false);
		GameObject prices = Make ("Prices", 1, 2.5f, till.checkOutScene);
		for (int i = 0; i < 5; i++) SpriteBox ("Price" + i, 1, 2.5f, prices, false, false);
		Make ("BillMask", 1.5f, 0, till.checkOutScene);

		string[] coins = { "C_5", "C_10", "C_20", "C_30" };
		GameObject next = null;
		// The loop runs from last to first so that next holds the coin to the right. C_30, made
		// first, gets next null and is the last checkout; C_20's slot then names C_30, and so on
		// down to C_5's slot, which names C_10.
		for (int i = coins.Length - 1; i >= 0; i--) {
			// Coins sit at x -4, -2.5, -1 and 0.5, at y -4. When enabled, the move helper carries
			// one up to y -3 in a second. Each slot waits above it at y -1.5.
			GameObject coin = SpriteBox (coins [i], -4 + i * 1.5f, -4, till.checkOutScene, false, false);
			iTweenMoveHelper helper = coin.AddComponent<iTweenMoveHelper> ();
			helper.EndPoint = new Vector3 (-4 + i * 1.5f, -3, 0);
			helper.enabled = false;
			GameObject slot = SpriteBox ("Slot" + coins [i], -4 + i * 1.5f, -1.5f, till.checkOutScene, true, false);
			bottleDraging coinDrag = coin.AddComponent<bottleDraging> ();
			coinDrag.detectCollisionWithThisObject = slot;
			coinDrag.messageNameOnCollision = "DestroyObject";
			DestroyObj pay = slot.AddComponent<DestroyObj> ();
			// The slot's DestroyObj holds the coin it removes once the coin's drag reports a
			// collision with that slot.
			pay.objToDestroy = coin;
			pay.nextObjectdraggable = next;
			pay.isLastCheckOut = next == null;
			next = coin;
		}

		till.afterCheckOutItem = SpriteBox ("Bag", -2, 0.3f, till.afterCheckOutScene);
		// The bag's drag detects nothing itself. The hand-over is seen by Character's
		// ClothCollisionDetector, which sends its message to the belt's CheckOutSceneController.
		till.afterCheckOutItem.AddComponent<bottleDraging> ().dontDetectCollision = true;
		till.finalHandIndicator = Make ("FinalHand", -2, -0.7f, till.afterCheckOutScene, false);
		ClothCollisionDetector handOver = character.AddComponent<ClothCollisionDetector> ();
		handOver.detectCollisionWith = till.afterCheckOutItem;
		handOver.targetObject = belt;
		handOver.message = "OnCollisionMoveCharacterAndReloadScene";
	}
}
