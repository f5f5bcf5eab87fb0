/*
 * Drives each kitchen step of the game end to end. Every test builds a scene's objects through
 * Open, then moves the pointer and the frame clock through Host and calls the scripts' named
 * handlers with SendMessage. After each step it checks which objects are found, renderer, collider
 * and Animator flags, saved prefs and the active scene. Scene changes are checked after Host.Run,
 * which turns seconds into frames of 0.02 s each. Tests that chain scenes call Open again, and its
 * load destroys the previous scene's non-persistent root objects first.
 */
using UnityEngine;
using Xunit;

public class KitchenTests : GameTest
{
	/// <summary>
	/// Subtracted from a target to aim one unit below its centre: Slot1 at (-2, 2) gets the pointer
	/// at (-2, 1).
	/// </summary>
	static readonly Vector3 up = new Vector3 (0, 1);

	/// <summary>
	/// Items sit at x = i*2-4 (-4 to 4) on y -2, with their slots straight above at y 2. Each
	/// slot's place_item_telrara gets the item's msg and hint, so an item and its slot are paired
	/// by that string.
	/// </summary>
	[Fact]
	public void ItemsGoOnlyToTheirOwnSlotsAndTheFifthLoadsTheShop ()
	{
		Open ("Item_place_scene", () => {
			for (int i = 0; i < 5; i++) {
				Drag_items_telrara drag = ShopScene.SpriteBox ("Item" + i, i * 2 - 4, -2).AddComponent<Drag_items_telrara> ();
				drag.msg = "item" + i;
				drag.hint = ShopScene.Make ("Hint" + i, i * 2 - 4, 2, null, false);
				GameObject slot = ShopScene.SpriteBox ("Slot" + i, i * 2 - 4, 2, null, false);
				slot.AddComponent<iTweenMoveHelper> ().EndPoint = new Vector3 (i * 2 - 4, 2.2f);
				slot.GetComponent<iTweenMoveHelper> ().enabled = false;
				place_item_telrara place = slot.AddComponent<place_item_telrara> ();
				place.msg = drag.msg;
				place.hint = drag.hint;
			}
		});
		// A drop on the wrong slot: Item0 is expected back at its start (-4, -2), and Slot1's
		// renderer is expected still off.
		Host.Drag (At ("Item0"), At ("Slot1") - up);
		Assert.Equal (new Vector2 (-4, -2), At ("Item0"));
		Assert.False (Get<SpriteRenderer> ("Slot1").enabled);
		// Each item is then dropped on its own slot; the item is expected gone and the slot's
		// renderer on.
		for (int i = 0; i < 5; i++) {
			Host.Drag (At ("Item" + i), At ("Slot" + i) - up);
			Assert.Null (Find ("Item" + i));
			Assert.True (Get<SpriteRenderer> ("Slot" + i).enabled);
		}
		Assert.Equal ("Item_place_scene", Scene ());
		// 1.1 s is Math.Round(1.1 / 0.02) = 55 frames. The scene is still this one before them,
		// and after them the Shop scene (registered by GameTest with build index 2) is expected.
		Host.Run (1.1f);
		Assert.Equal ("Shop", Scene ());
	}

	/// <summary>Presses a Drag object and moves it into and out of a target, n times.</summary>
	static void Stir (string tool, Vector2 target, int times)
	{
		// home is read once, so every pass returns to where the tool stood when this call began.
		Vector2 home = At (tool);
		// The pointer is held from this press to the Release, so the tool is dragged in and out
		// without a new press. Each pass is two frames: 47 passes take 1 + 94 + 1 = 96 frames.
		Host.Press (home);
		for (int i = 0; i < times; i++) {
			Host.Move (target);
			Host.Move (home);
		}
		Host.Release ();
	}

	/// <summary>A jar on a Rigidbody2D, with its own collider and the child's trigger, off, that the spoon dips into.</summary>
	static GameObject Jar (string name, float x, string child, GameObject table)
	{
		GameObject jar = ShopScene.SpriteBox (name, x, 3, table);
		jar.AddComponent<Rigidbody2D> ();
		PolygonCollider2D dip = ShopScene.Make (child, x, 3, jar).AddComponent<PolygonCollider2D> ();
		dip.isTrigger = true;
		dip.enabled = false;
		return jar;
	}

	[Fact]
	public void MixingTakesEachIngredientThenStirsSixStagesAndLoadsBaking ()
	{
		// These are assigned inside the builder, which Open runs during its synchronous load, so
		// they hold the built objects by the time the steps read them.
		GameObject table = null, mixing = null;
		Open ("Mixing_Cookie", () => {
			table = ShopScene.Make ("Table", 0, 0);
			Anim (table, true);
			GameObject flourSpoon = Dragged ("FlourSpoon", -5, 1, "spoon");
			// The spoon's collider starts off, so the later drag of the spoon needs the jar's
			// handlers to have turned it on before the pointer can hit it.
			flourSpoon.GetComponent<BoxCollider2D> ().enabled = false;
			Pulse (flourSpoon, false);
			Anim (flourSpoon);
			spoon_script spoon = flourSpoon.AddComponent<spoon_script> ();
			spoon.on_spoon_off = ShopScene.Make ("flour-in-spoone", -5, 1, flourSpoon, false);
			spoon.flour_in_bowl = ShopScene.Make ("FlourInBowl", 2, -2.5f, null, false);
			spoon.next_obj = ShopScene.Make ("SugarLabel", -3, 4, null, false);
			GameObject jar = Jar ("FlourJar", -5, "flour", table);
			jar.AddComponent<clicked_check_asfa> ().msg = "floor";
			jar.AddComponent<floor_scripit> ().spoon_collider = flourSpoon;
			Anim (jar, true);

			GameObject sugarSpoon = Dragged ("SugarSpoon", -3, 1, "spoon");
			sugarSpoon.GetComponent<BoxCollider2D> ().enabled = false;
			sugarSpoon.GetComponent<Drag> ().enabled = false;
			Pulse (sugarSpoon, false);
			Anim (sugarSpoon);
			GameObject sugarJar = Jar ("SugarJar", -3, "sugar", table);
			sugarJar.AddComponent<clicked_check_asfa> ().msg = "sugar";
			Anim (sugarJar);
			sugar sugarScript = sugarJar.AddComponent<sugar> ();
			sugarScript.spoon_collider = sugarSpoon;

			// Butter goes at (5, 3) and Cheese at (5, 1). Each gets a lower-case child at (5, 6)
			// whose renderer the steps later expect off, and the cheese object is also handed to
			// the sugar script.
			foreach (string name in new [] { "butter", "cheese" }) {
				GameObject go = Dragged (name == "butter" ? "Butter" : "Cheese", 5, name == "butter" ? 3 : 1, name);
				Pulse (go);
				Anim (go);
				Anim (ShopScene.SpriteBox (name, 5, 6, go, true, false));
				if (name == "butter") go.AddComponent<butterScript> ();
				else sugarScript.cheez_colider = go.AddComponent<cheese> ().gameObject;
			}
			ShopScene.SpriteBox ("BowlArea", 2, -2.5f).GetComponent<BoxCollider2D> ().isTrigger = true;

			GameObject milk = Dragged ("Milk", 5, -1, "milk");
			milk.GetComponent<BoxCollider2D> ().enabled = false;
			Pulse (milk, false);
			Anim (milk);
			drag_collision_detection liquid = milk.AddComponent<drag_collision_detection> ();
			liquid.msg = "cookie";
			liquid.water_layer_on = ShopScene.Make ("MilkLayer", 2, -2.5f, null, false);

			ShopScene.SpriteBox ("BowlRim", -1, 2);
			mixing = ShopScene.Make ("Batter", -1, 2);
			// Stages "1" to "6" are inactive children of Batter. The stirring steps check which of
			// them can be found.
			for (int i = 1; i <= 6; i++) ShopScene.Make (i.ToString (), -1, 2, mixing, false);
			GameObject mixerTool = Dragged ("Mixer", 0, 4.5f, "mixer");
			ShopScene.SpriteBox ("mixer", 0, 6, mixerTool, false, false);
			mixer stir = mixerTool.AddComponent<mixer> ();
			stir.msg = "mixer";
			stir.mixing_obj = mixing;
			stir.layers = ShopScene.Make ("Layers", -1, 2);
			next_obj_telrara next = mixerTool.AddComponent<next_obj_telrara> ();
			next.next = milk;
			next.next_col = ShopScene.Make ("MilkHint", 5, -2, null, false);
		});

		// The flour round: the click is expected to set the jar's Animator state to 2. The test
		// sends floor_animation itself, and the spoon dropped on the jar is expected to remove the
		// jar, show flour-in-spoone and start the spoon's Animator.
		Host.Click (At ("FlourJar"));
		Assert.Equal (2, Get<Animator> ("FlourJar").GetInteger ("state"));
		Find ("FlourJar").SendMessage ("floor_animation");
		Host.Drag (At ("FlourSpoon"), At ("FlourJar"));
		Assert.Null (Find ("FlourJar"));
		Assert.NotNull (Find ("flour-in-spoone"));
		Assert.True (Get<Animator> ("FlourSpoon").enabled);
		// add_flour then reset_spoon are expected to show FlourInBowl and SugarLabel and remove
		// the spoon's flour. After 100 frames the table's Animator state is expected to be 3.
		Find ("FlourSpoon").SendMessage ("add_flour");
		Find ("FlourSpoon").SendMessage ("reset_spoon");
		Assert.NotNull (Find ("FlourInBowl"));
		Assert.Null (Find ("flour-in-spoone"));
		Assert.NotNull (Find ("SugarLabel"));
		Host.Run (2);
		Assert.Equal (3, table.GetComponent<Animator> ().GetInteger ("state"));

		// After butter and cheese each reach the bowl and 50 frames pass, both colliders and both
		// lower-case children's renderers are expected off, with Butter's Animator state at 1.
		Host.Drag (At ("Butter"), At ("BowlArea"));
		Find ("Butter").SendMessage ("butter_anim_on");
		Host.Drag (At ("Cheese"), At ("BowlArea"));
		Find ("Cheese").SendMessage ("deactivate");
		Host.Run (1);
		foreach (string name in new [] { "butter", "cheese" }) {
			Assert.False (Get<BoxCollider2D> (name == "butter" ? "Butter" : "Cheese").enabled);
			Assert.False (Get<SpriteRenderer> (name).enabled);
		}
		Assert.Equal (1, Get<Animator> ("Butter").GetInteger ("state"));

		// The sugar round mirrors the flour round. Cheese is expected gone once spoon_on has run,
		// and 100 frames after the spoon drop the table state is expected to be 1 with the spoon's
		// Drag off.
		Host.Click (At ("SugarJar"));
		Find ("SugarJar").SendMessage ("spoon_on");
		Assert.Null (Find ("Cheese"));
		Host.Drag (At ("SugarSpoon"), At ("SugarJar"));
		Assert.True (Get<Animator> ("SugarSpoon").enabled);
		Host.Run (2);
		Assert.Equal (1, table.GetComponent<Animator> ().GetInteger ("state"));
		Assert.False (Get<Drag> ("SugarSpoon").enabled);

		// Forty-seven passes are expected to leave stage 5 found and the milk's collider still
		// off. The forty-eighth pass swaps 5 for 6, turns off the mixer's Drag and shows its
		// lower-case child.
		Stir ("Mixer", At ("BowlRim"), 47);
		Assert.NotNull (Find ("5"));
		Assert.False (Get<BoxCollider2D> ("Milk").enabled);
		Stir ("Mixer", At ("BowlRim"), 1);
		Assert.Null (Find ("5"));
		Assert.NotNull (Find ("6"));
		Assert.False (Get<Drag> ("Mixer").enabled);
		Assert.True (Get<SpriteRenderer> ("mixer").enabled);

		// The milk drop is expected to start its Animator, water to start the water sound, and
		// scene_ended to load the baking scene within 55 frames.
		Host.Drag (At ("Milk"), At ("BowlArea"));
		Assert.True (Get<Animator> ("Milk").enabled);
		Find ("Milk").SendMessage ("water");
		Assert.True (Playing (SoundName.water));
		Find ("Milk").SendMessage ("scene_ended");
		Host.Run (1.1f);
		Assert.Equal ("baking_Cookiees_telrara", Scene ());
	}

	/// <summary>
	/// Builds a parent with inactive circle, star and heart children at one point, each with a
	/// disabled Animator. The pan, fill points, bag and tray all use it, and the checks read which
	/// shape child is active.
	/// </summary>
	static GameObject Shapes (string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = ShopScene.Make (name, x, y, parent, active);
		foreach (string shape in new [] { "circle", "star", "heart" }) {
			GameObject child = ShopScene.SpriteBox (shape, x, y, go, true, false);
			child.SetActive (false);
			Anim (child);
		}
		return go;
	}

	/// <summary>
	/// Four select_Telrara buttons stand at x -2, -0.5, 1 and 2.5 on y 3. Popup is on the root, and
	/// the other three are inside the inactive ShapePanel; prev starts inactive, and next and prev
	/// point at each other.
	/// </summary>
	[Fact]
	public void BakingPipesTheChosenShapeTintsTheOvenAndDecoratesIt ()
	{
		GameObject pan = null, bag = null;
		Open ("baking_Cookiees_telrara", () => {
			GameObject panel = ShopScene.Make ("ShapePanel", 0, 3, null, false);
			string[] roles = { "popup", "next", "prev", "select" };
			var buttons = new select_Telrara[4];
			GameObject preview = ShopScene.SpriteBox ("Preview", 0, 4.5f, panel, true, false);
			for (int i = 0; i < 4; i++) {
				buttons [i] = ShopScene.SpriteBox (roles [i], i * 1.5f - 2, 3, i == 0 ? null : panel).AddComponent<select_Telrara> ();
				buttons [i].msg = roles [i];
				buttons [i].popup = buttons [i].shape_active = panel;
				buttons [i].circle = new Sprite { name = "circle" };
				buttons [i].star = new Sprite { name = "star" };
				buttons [i].heart = new Sprite { name = "heart" };
				buttons [i].image_change = preview;
			}
			buttons [2].gameObject.SetActive (false);
			buttons [1].pre = buttons [2].gameObject;
			buttons [2].next = buttons [1].gameObject;

			pan = Shapes ("Pan", -1.5f, 0.3f);
			Anim (pan, true);
			Pulse (pan);
			foreach (string shape in new [] { "circle", "star", "heart" }) pan.transform.Find (shape).GetComponent<BoxCollider2D> ().enabled = true;
			pan_activate_telrara baking = pan.AddComponent<pan_activate_telrara> ();
			baking.door_open = ShopScene.Make ("DoorOpen", 4, 0, null, false);
			baking.door_close = ShopScene.SpriteBox ("DoorClose", 4, 0, null, true, false);
			baking.hand_hint = ShopScene.Make ("PipeHint", 0, -2, null, false);
			baking.bakedImages = ShopScene.Sprites ("baked0", "baked1", "baked2");
			baking.ImageInpan = new GameObject[9];
			for (int i = 0; i < 9; i++) baking.ImageInpan [i] = ShopScene.SpriteBox ("Cookie" + i, i - 4, -3, null, true, false);
			float[,] poses = { { -0.4415f, -0.237f }, { -1.4943f, 1.1207f }, { -3.1924f, -0.1698f } };
			for (int i = 0; i < 3; i++) {
				GameObject fill = Shapes ("collider" + (i + 1), poses [i, 0], poses [i, 1], pan);
				fill.AddComponent<BoxCollider2D> ().enabled = false;
				fill.GetComponent<BoxCollider2D> ().isTrigger = true;
				fill.AddComponent<bag_script_telrara> ().enabled = false;
				collision_bake fillPoint = fill.AddComponent<collision_bake> ();
				fillPoint.msg = "collider" + (i + 1);
				fillPoint.door_open = baking.door_open;
				fillPoint.door_close = baking.door_close;
			}
			bag = Shapes ("Bag", 3, -1.5f);
			bag.AddComponent<BoxCollider2D> ();
			Anim (bag);
			bag.AddComponent<iTweenMoveHelper_telrara> ().EndPoint = new Vector3 (2, -1.5f);
			bag.GetComponent<iTweenMoveHelper_telrara> ().enabled = false;
			bag_script_telrara piping = bag.AddComponent<bag_script_telrara> ();
			piping.msg = "baking";
			// The bag's sprites are listed as circleBag, heartBag, starBag, not in the shape
			// children's order. The check below expects starBag on the bag's star child once star
			// is chosen.
			piping.change_on_click = ShopScene.Sprites ("circleBag", "heartBag", "starBag");
			piping.hand_hint = baking.hand_hint;
			baking.bag = bag;

			GameObject tray = Shapes ("Tray", 6, -3);
			tray.AddComponent<BoxCollider2D> ();
			tray.AddComponent<bag_script_telrara> ();
			ShopScene.SpriteBox ("Oven", 6, 0).AddComponent<collision_bake> ().msg = "oven";
		});

		// Popup opens the panel. Two nexts step from circle to star to heart, after which the next
		// button is no longer found, and prev returns to star. Select plus one frame is expected
		// to remove the panel, set the static pan_activate_telrara.msg to "star" and show only the
		// pan's star child.
		Host.Click (At ("popup"));
		Host.Click (At ("next"));
		Assert.Equal ("star", Get<SpriteRenderer> ("Preview").sprite.name);
		Host.Click (At ("next"));
		Assert.Equal ("heart", Get<SpriteRenderer> ("Preview").sprite.name);
		Assert.Null (Find ("next"));
		Host.Click (At ("prev"));
		Assert.Equal ("star", Get<SpriteRenderer> ("Preview").sprite.name);
		Host.Click (At ("select"));
		Host.Frame ();
		Assert.Null (Find ("ShapePanel"));
		Assert.Equal ("star", pan_activate_telrara.msg);
		Assert.True (pan.transform.Find ("star").gameObject.activeSelf);
		Assert.False (pan.transform.Find ("circle").gameObject.activeSelf);
		Host.Run (1.1f);
		// After 55 frames the bag is expected at (2, -1.5), the EndPoint of its move helper.
		Assert.Equal (new Vector2 (2, -1.5f), At ("Bag"));

		pan.SendMessage ("animator_off");
		Assert.False (pan.transform.Find ("star").GetComponent<BoxCollider2D> ().enabled);
		// Each of the three pipings presses the bag, drops it one unit below fill point i and
		// waits 60 frames; the fill's star Animator is expected on at once. Two more seconds are
		// expected to remove the bag, show DoorOpen and turn the pan's star collider back on.
		for (int i = 1; i <= 3; i++) {
			Host.Press (At ("Bag"));
			Assert.Equal ("starBag", bag.transform.Find ("star").GetComponent<SpriteRenderer> ().sprite.name);
			Host.Move (At ("collider" + i) - up);
			Host.Release ();
			Assert.True (Find ("collider" + i).transform.Find ("star").GetComponent<Animator> ().enabled);
			Host.Run (1.2f);
		}
		Host.Run (2);
		Assert.Null (Find ("Bag"));
		Assert.NotNull (Find ("DoorOpen"));
		Assert.True (pan.transform.Find ("star").GetComponent<BoxCollider2D> ().enabled);

		// Two color_change calls are expected to bring Cookie0's blue to 195/255, checked to 3
		// decimals. color_reset is expected to bring it back to 1.
		pan.SendMessage ("color_change");
		pan.SendMessage ("color_change");
		Assert.Equal (195 / 255f, Get<SpriteRenderer> ("Cookie0").color.b, 3);
		pan.SendMessage ("sprite_change");
		Assert.Equal ("baked2", Get<SpriteRenderer> ("Cookie0").sprite.name);
		Assert.Equal ("baked1", Get<SpriteRenderer> ("Cookie8").sprite.name);
		pan.SendMessage ("sound_of_oven");
		Assert.True (Playing (SoundName.clockticking));
		pan.SendMessage ("color_reset");
		Assert.Equal (1, Get<SpriteRenderer> ("Cookie0").color.b);

		// Dropping the tray in the oven is expected to save "star" under TelraraKey and show the
		// tray's star. After 105 frames the decorating scene is expected.
		Host.Drag (At ("Tray"), At ("Oven"));
		Assert.Equal ("star", PlayerPrefs.GetString ("TelraraKey"));
		Assert.True (Find ("Tray").transform.Find ("star").gameObject.activeSelf);
		Host.Run (2.1f);
		Assert.Equal ("Decorate_cookiee", Scene ());
	}

	[Fact]
	public void DecoratingCreamsStampsUndoesAndMovesToPacking ()
	{
		GameObject cookie = null;
		Open ("Decorate_cookiee", () => {
			DecorController decor = ShopScene.Make ("Decor", 0, 0).AddComponent<DecorController> ();
			decor.downBarelements = new [] { ShopScene.Make ("CreamBar", 0, -3, null, false), ShopScene.Make ("BuntyBar", 0, -3, null, false) };
			cookie = ShopScene.Make ("CDC_Item", 0, 0);
			cookie.AddComponent<SpriteRenderer> ();
			cookie.AddComponent<PolygonCollider2D> ();
			cookie.AddComponent<Decor_f> ();
			// Bunties_Top is the cookie's child 0, so stamps placed on the cookie start at child
			// 1.
			decor.placedObjects = new [] { cookie, ShopScene.SpriteBox ("Bunties_Top", 0, 0, cookie, true, false) };
			decor.creams = ShopScene.Sprites ("cream0", "cream1");
			decor.singleCreams = ShopScene.Sprites ("single0");
			decor.sprinkles = ShopScene.Sprites ("sprinkle0", "sprinkle1", "sprinkle2");
			decor.bunties = ShopScene.Sprites ("bunty0", "bunty1");
			decor.sprinkleClone = ShopScene.SpriteBox ("Sprinkle", 0, -4, null, false, false);
			decor.buntyClone = ShopScene.SpriteBox ("Bunty", 0, -4, null, false, false);
		});
		GameObject decorator = Find ("Decor");
		decorator.SendMessage ("OnDownBar", 0);
		Assert.NotNull (Find ("CreamBar"));
		decorator.SendMessage ("CreamitemClicked", 1);
		Assert.Equal ("cream1", cookie.GetComponent<SpriteRenderer> ().sprite.name);
		decorator.SendMessage ("SingleCreamClicked", 0);
		Assert.Equal ("single0", cookie.GetComponent<SpriteRenderer> ().sprite.name);

		// Host.Move without a press only places the pointer, for one frame. PlaceSprinkleOrg is
		// then expected to add a visible sprinkle2 copy at (0.3, 0.2) while the Sprinkle template
		// stays hidden.
		decorator.SendMessage ("SprinkleClicked", 2);
		Host.Move (new Vector2 (0.3f, 0.2f));
		decorator.SendMessage ("PlaceSprinkleOrg");
		Transform stamp = cookie.transform.GetChild (1);
		Assert.Equal ("sprinkle2", stamp.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (new Vector2 (0.3f, 0.2f), (Vector2)stamp.position);
		Assert.True (stamp.GetComponent<SpriteRenderer> ().enabled);
		Assert.False (Get<SpriteRenderer> ("Sprinkle").enabled);

		decorator.SendMessage ("BuntiesClicked", 1);
		Host.Frame ();
		// The bunty is placed by a real click one frame after it is chosen; it becomes child 2
		// with sorting order 202.
		Host.Click (new Vector2 (-0.2f, 0));
		stamp = cookie.transform.GetChild (2);
		Assert.Equal ("bunty1", stamp.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (202, stamp.GetComponent<SpriteRenderer> ().sortingOrder);

		// With the second bar chosen, a placement is expected under Bunties_Top instead, carrying
		// bunty1 and sorting order 2.
		decorator.SendMessage ("OnDownBar", 1);
		Assert.Null (Find ("CreamBar"));
		decorator.SendMessage ("SprinkleClicked", 0);
		decorator.SendMessage ("PlaceSprinkleOrg");
		Transform top = Find ("Bunties_Top").transform;
		Assert.Equal ("bunty1", top.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (2, top.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder);

		// Three stamps were placed, and four Undo calls are sent. Since GameTest fails any test
		// whose scripts threw, the spare Undo must not throw. Afterwards only Bunties_Top is left
		// on the cookie, with no children.
		for (int i = 0; i < 4; i++) decorator.SendMessage ("Undo");
		Host.Frame ();
		Assert.Equal (1, cookie.transform.childCount);
		Assert.Equal (0, top.childCount);

		// Expected to move the camera to x 13.2 and the cookie to (13.49, -1.8) at half scale. A
		// placement afterwards still lands at the world point of the pointer.
		decorator.SendMessage ("LoadPackingScene");
		Assert.Equal (13.2f, At ("Main Camera").x);
		Assert.Equal (new Vector2 (13.49f, -1.8f), At ("CDC_Item"));
		Assert.Equal (0.5f, cookie.transform.localScale.x);
		decorator.SendMessage ("SprinkleClicked", 0);
		Host.Move (new Vector2 (13.6f, -1.5f));
		decorator.SendMessage ("PlaceSprinkleOrg");
		Assert.Equal (new Vector2 (13.6f, -1.5f), (Vector2)top.GetChild (0).position);
	}

	[Fact]
	public void DonutDoughIsMixedRolledStampedAndPutOnTheTray ()
	{
		Open ("Mixing_dount", () => {
			ShopScene.SpriteBox ("Bowl", 0, 2.3f);
			GameObject electric = Dragged ("ElectricMixer", 0, 4, "electric");
			Pulse (electric);
			mixer stir = electric.AddComponent<mixer> ();
			stir.msg = "electric mixer";
			stir.mixing_obj = ShopScene.Make ("Dough", 0, 2.3f);
			for (int i = 1; i <= 6; i++) ShopScene.Make (i.ToString (), 0, 2.3f, stir.mixing_obj, false);
			stir.layers = ShopScene.Make ("Layers", 0, 2.3f);
		});
		// The game's own load of the shaper scene finds no builder for it, so it comes up empty.
		// The second Open below registers one and loads it again.
		Stir ("ElectricMixer", At ("Bowl"), 48);
		Assert.NotNull (Find ("6"));
		Assert.False (Get<iTween> ("ElectricMixer").enabled);
		Assert.Equal (new Vector2 (-3.346f, -0.55f), At ("ElectricMixer"));
		Host.Run (1.1f);
		Assert.Equal ("shaper_dount_Telrara", Scene ());

		Open ("shaper_dount_Telrara", () => {
			GameObject dough = ShopScene.SpriteBox ("Dough", -1, -1);
			dough.GetComponent<BoxCollider2D> ().isTrigger = true;
			Pulse (dough);
			dou_change_telrara roll = dough.AddComponent<dou_change_telrara> ();
			roll.dou1 = new GameObject[6];
			// Six Roll stages are children of the dough, with only Roll0 active. Trays sit at x 3
			// on y -3, -1.5 and 0 for circle, star and heart.
			for (int i = 0; i < 6; i++) roll.dou1 [i] = ShopScene.Make ("Roll" + i, -1, -1, dough, i == 0);
			roll.hand_left = ShopScene.Make ("HandLeft", 0, 0, null, false);
			GameObject[] trays = new GameObject[3];
			string[] shapes = { "circle", "star", "heart" };
			for (int i = 0; i < 3; i++) {
				trays [i] = ShopScene.SpriteBox ("Tray_" + shapes [i], 3, i * 1.5f - 3, null, true, false);
				trays [i].GetComponent<BoxCollider2D> ().isTrigger = true;
				place_in_tray_telrara place = trays [i].AddComponent<place_in_tray_telrara> ();
				place.msg = shapes [i];
				place.on_tray = ShopScene.Make ("OnTray_" + shapes [i], 5, i, null, false);
			}
			roll.tray_obj_1 = trays [0];
			roll.tray_obj_2 = trays [1];
			roll.tray_obj_3 = trays [2];
			roll.col = ShopScene.Make ("BelanGroup", -1.5f, 1.8f);
			Dragged ("Belan", -1.5f, 1.8f, "belan", roll.col);
			GameObject stamp = Dragged ("Stamp", -4, 3, "shaper");
			stamp.GetComponent<Drag> ().hand_left = roll.hand_left;
			stamp.SetActive (false);
			roll.col_next = stamp;
			GameObject cutter = ShopScene.SpriteBox ("Cutter", -4, 0, ShopScene.Make ("CutterGroup", -4, 0));
			cutter.GetComponent<BoxCollider2D> ().isTrigger = true;
			Anim (cutter);
			shape_make cut = cutter.AddComponent<shape_make> ();
			cut.on_dou = ShopScene.Make ("ShapeOnDough", -1, -1, null, false);
			cut.dou_off_full = roll.dou1 [5];
			cut.dou_shape = ShopScene.Make ("DoughShape", -1, -1, null, false);
			cut.hand_right = ShopScene.Make ("HandRight", 0, 0, null, false);
			cut.col_tray = Dragged ("Donut", 0, -3, "");
			cut.col_tray.SetActive (false);
		});
		Vector2 belanHome = At ("Belan");
		Host.Press (belanHome);
		// Roll k is expected from pass 2k-1 on, by integer division. Pass 1 shows Roll1 and
		// removes Roll0, pass 2 keeps Roll1, pass 3 shows Roll2, and pass 9 ends on Roll5 with
		// Roll4 gone.
		for (int i = 1; i <= 9; i++) {
			Host.Move (At ("Dough"));
			Host.Move (belanHome);
			Assert.NotNull (Find ("Roll" + (i + 1) / 2));
			Assert.Null (Find ("Roll" + ((i + 1) / 2 - 1)));
		}
		// On release the belan's group is expected gone, the star tray's collider on and HandLeft
		// shown.
		Host.Release ();
		Assert.Null (Find ("BelanGroup"));
		Assert.True (Get<BoxCollider2D> ("Tray_star").enabled);
		Assert.NotNull (Find ("HandLeft"));

		// The stamp dropped on the cutter is expected to remove the hand and the stamp and start
		// the cutter's Animator. The test then sends Animation_complete itself.
		Host.Drag (At ("Stamp"), At ("Cutter"));
		Assert.Null (Find ("HandLeft"));
		Assert.Null (Find ("Stamp"));
		Assert.True (Get<Animator> ("Cutter").enabled);
		Find ("Cutter").SendMessage ("Animation_complete");
		Assert.Null (Find ("CutterGroup"));
		Assert.Null (Find ("Roll5"));
		Assert.NotNull (Find ("DoughShape"));
		// The donut dropped on the star tray is expected to replace the tray with OnTray_star.
		// After 55 frames TelraraKey should hold "star" and the frying scene be active.
		Host.Drag (At ("Donut"), At ("Tray_star"));
		Assert.NotNull (Find ("OnTray_star"));
		Assert.Null (Find ("Tray_star"));
		Host.Run (1.1f);
		Assert.Equal ("star", PlayerPrefs.GetString ("TelraraKey"));
		Assert.Equal ("Fry_donut_telrara", Scene ());
	}

	static void Fry ()
	{
		// Each call registers and loads the frying scene afresh, so a second call sees whatever
		// shape was saved in between.
		Open ("Fry_donut_telrara", () => {
			Shapes ("Unfry", 0, 0);
			GameObject fry = ShopScene.SpriteBox ("FryButton", 3, -3);
			Pulse (fry);
			ShopScene.Make ("fry_particles", 3, -3, fry).AddComponent<ParticleSystem> ();
			fry_telrara button = fry.AddComponent<fry_telrara> ();
			button.unfry = Find ("Unfry");
			Anim (button.tray_anim = ShopScene.Make ("TrayAnim", 0, 0));
			Anim (button.oil = ShopScene.Make ("Oil", 0, 0));
			GameObject donut = Dragged ("FriedDonut", -4, 2, "donut");
			Pulse (donut);
			collision_detection place = donut.AddComponent<collision_detection> ();
			place.start = ShopScene.SpriteBox ("StartButton", 4, 2, null, true, false);
			Pulse (place.start, false);
			place.particle = ShopScene.Make ("Smoke", 0, 0);
			ShopScene.SpriteBox ("Plate", 0, 3).GetComponent<BoxCollider2D> ().isTrigger = true;
		});
	}

	[Fact]
	public void FryingShowsTheSavedShapeFriesItAndPlatesIt ()
	{
		// No TelraraKey is saved at this point, since Host.Reset clears prefs before each test, so
		// the circle child is expected. Particle is the child Open puts under CompletionParticle.
		Fry ();
		Assert.NotNull (Find ("circle"));
		Assert.True (Get<ParticleSystem> ("Particle").isPlaying);

		// Saving "heart" and reloading is expected to show heart in place of circle. The fry click
		// should start the heart's, tray's and oil's Animators, the fry particles and fry_idle2,
		// and stop the button's pulse and its iTween.
		PlayerPrefs.SetString ("TelraraKey", "heart");
		Fry ();
		Assert.NotNull (Find ("heart"));
		Assert.Null (Find ("circle"));
		Host.Click (At ("FryButton"));
		Assert.True (Get<Animator> ("heart").enabled);
		Assert.True (Get<Animator> ("TrayAnim").enabled && Get<Animator> ("Oil").enabled);
		Assert.True (Get<ParticleSystem> ("fry_particles").isPlaying);
		Assert.True (Playing (SoundName.fry_idle2));
		Assert.False (Get<iTweenScaleHelper_telrara> ("FryButton").enabled);
		Assert.Null (Get<iTween> ("FryButton"));

		// The fried donut dropped on the plate is expected to snap to (-0.05, 0.32), lose its Drag
		// and turn on the start button's collider. particle_off should remove Smoke and stop the
		// fry sound.
		Host.Drag (At ("FriedDonut"), At ("Plate"));
		Assert.Equal (new Vector2 (-0.05f, 0.32f), At ("FriedDonut"));
		Assert.False (Get<Drag> ("FriedDonut").enabled);
		Assert.True (Get<BoxCollider2D> ("StartButton").enabled);
		Find ("FriedDonut").SendMessage ("particle_off");
		Assert.Null (Find ("Smoke"));
		Assert.False (Playing (SoundName.fry_idle2));
		// loadScene only leaves a pending load; the next Host.Frame finishes it, as Frame calls
		// FinishLoad when one is pending.
		Find ("FriedDonut").SendMessage ("loadScene");
		Host.Frame ();
		Assert.Equal ("Decorate_dount", Scene ());

		Open ("Decorate_dount", () => {
			WhichItem which = ShopScene.Make ("WhichItem", 0, 0).AddComponent<WhichItem> ();
			// Items and plates are listed as circle, heart, star. With "heart" saved, only the
			// heart item and heart plate are expected to be found.
			which.items = new [] { ShopScene.Make ("ItemCircle", 0, 0), ShopScene.Make ("ItemHeart", 0, 0), ShopScene.Make ("ItemStar", 0, 0) };
			which.plates = new [] { ShopScene.Make ("PlateCircle", 0, 0, null, false), ShopScene.Make ("PlateHeart", 0, 0, null, false), ShopScene.Make ("PlateStar", 0, 0, null, false) };
		});
		Assert.NotNull (Find ("ItemHeart"));
		Assert.NotNull (Find ("PlateHeart"));
		Assert.Null (Find ("ItemCircle"));
		Assert.Null (Find ("PlateStar"));
	}

	[Fact]
	public void APressHaltsAFreshPulseOnAnyFrameOfIt ()
	{
		Open ("Mixing_CupCake", () => {
			GameObject jar = ShopScene.Make ("Jar", 0, 0);
			Pulse (jar);
			Anim (jar);
			ShopScene.SpriteBox ("Lid", 0, 1, jar).AddComponent<click_checked> ();
		});
		iTweenScaleHelper_telrara pulse = Get<iTweenScaleHelper_telrara> ("Jar");
		// For k from 0 to 51, the pulse is restarted and k frames run before the click. Host.Run(k
		// * 0.02) rounds back to k frames, and Run(0) runs none.
		for (int k = 0; k < 52; k++) {
			pulse.enabled = false;
			pulse.enabled = true;
			Assert.True (Get<iTween> ("Jar").enabled);
			Host.Run (k * Host.deltaTime);
			// Turned on before every click, so each round can hit the lid whatever the last round
			// left. Click is a press frame plus a release frame.
			Get<BoxCollider2D> ("Lid").enabled = true;
			Host.Click (At ("Lid"));
			Vector3 halted = pulse.transform.localScale;
			Host.Frame ();
			// One more frame after the click must leave the scale exactly where the click left it.
			Assert.Equal (halted, pulse.transform.localScale);
		}
	}

	[Fact]
	public void PackingClosesTheBoxSendsItOffAndGoesBackToTheTill ()
	{
		// Set before Open, so the value is already saved when the scene's scripts are built.
		PlayerPrefs.SetInt ("doorArrangeItemScene", 1);
		Open ("Decorate_cookiee", () => {
			GameObject box = ShopScene.Make ("Box", 13, -1.8f);
			box.AddComponent<iTweenMoveHelper_telrara> ().EndPoint = new Vector3 (13, 6);
			box.GetComponent<iTweenMoveHelper_telrara> ().enabled = false;
			for (int i = 1; i <= 2; i++) {
				// The two flaps stand at x 13 and 14, each with a hidden closed version and the
				// box as up. The box's move helper toward (13, 6) starts disabled.
				close_box_telrara flap = ShopScene.SpriteBox ("Flap" + i, 12 + i, -1, box).AddComponent<close_box_telrara> ();
				flap.close = ShopScene.Make ("Closed" + i, 12 + i, -1, box, false);
				flap.up = box;
			}
		});
		// The first flap alone is expected to close with the flipflap sound without moving the
		// box. Only after the second does the box reach y 6 (to two decimals) within 55 frames,
		// with the completion particle playing.
		Host.Click (At ("Flap1"));
		Assert.Null (Find ("Flap1"));
		Assert.NotNull (Find ("Closed1"));
		Assert.True (Playing (SoundName.flipflap));
		Assert.False (Get<iTweenMoveHelper_telrara> ("Box").enabled);
		Host.Click (At ("Flap2"));
		Assert.NotNull (Find ("Closed2"));
		Host.Run (1.1f);
		Assert.Equal (6, At ("Box").y, 2);
		Assert.True (Get<ParticleSystem> ("Particle").isPlaying);
		// After 150 more frames the Shop is expected with isCheckOut set and itemIndex 1, and one
		// frame later its TillButton enabled. Both statics start fresh in each test, because
		// GameTest puts the game's statics back.
		Host.Run (3);
		Assert.Equal ("Shop", Scene ());
		Assert.True (ProjectManager.isCheckOut);
		Assert.Equal (1, ProjectManager.itemIndex);
		Host.Frame ();
		Assert.True (Get<tk2dButton> ("TillButton").enabled);
	}
}
