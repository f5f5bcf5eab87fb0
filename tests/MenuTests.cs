/*
 * Tests the menu dialogs, ad removal, rewarded-video locks, cart taps, completion flow, sound
 * manager and small sprite parts. Each test builds a scene in code, drives it through Host input,
 * frames, timed runs and SendMessage, then asserts on objects, PlayerPrefs and the current scene.
 * Each Open passes a builder delegate that creates only the objects the components use. Dialogs,
 * Locks and Tapped are shared builders. Reopening a scene runs its builder again, so captured
 * variables point at the newest instance, while PlayerPrefs and persistent objects can carry state
 * across opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Makes an object at the origin. Objects made with active false are dialogs or markers, and
	/// the tests read a null Find as hidden.
	/// </summary>
	static GameObject M (string name, GameObject parent = null, bool active = true) { return ShopScene.Make (name, 0, 0, parent, active); }

	/// <summary>
	/// Builds a DialogHandler with three hidden dialogs and two controls, one with a BoxCollider
	/// and one with a UI Button, which the handler is expected to disable while a dialog is open.
	/// </summary>
	static void Dialogs ()
	{
		DialogHandler dialogs = M ("Dialogs").AddComponent<DialogHandler> ();
		dialogs.ExitDialog = M ("Exit", null, false);
		dialogs.RateUsDialog = M ("RateUs", null, false);
		dialogs.adFreeDialog = M ("AdFree", null, false);
		GameObject play = M ("PlayButton");
		play.AddComponent<BoxCollider> ();
		GameObject more = M ("MoreButton");
		more.AddComponent<Button> ();
		dialogs.ButtonsToDeactivate = new [] { play, more };
	}

	/// <summary>
	/// True only when neither control is blocked by an open dialog.
	/// </summary>
	static bool Unlocked ()
	{
		return Get<BoxCollider> ("PlayButton").enabled && Get<Button> ("MoreButton").enabled;
	}

	[Fact]
	public void BackOnTheMenuAsksForARatingUntilRatedThenOffersExit ()
	{
		Open ("Main Menu", Dialogs);
		GameObject dialogs = Find ("Dialogs");
		// Before any rating, Escape shows the rate-us dialog rather than exit and disables both
		// controls.
		Host.PressKey (KeyCode.Escape);
		Assert.NotNull (Find ("RateUs"));
		Assert.False (Get<BoxCollider> ("PlayButton").enabled || Get<Button> ("MoreButton").enabled);
		// Sent twice, yet exactly one URL is expected, and the dialog must close and the controls
		// come back.
		dialogs.SendMessage ("GoToPlayStore");
		dialogs.SendMessage ("GoToPlayStore");
		Assert.Single (Host.openedURLs);
		Assert.Null (Find ("RateUs"));
		Assert.True (Unlocked ());

		// Once rated, Escape offers exit and the rate-us dialog stays hidden.
		Host.PressKey (KeyCode.Escape);
		Assert.NotNull (Find ("Exit"));
		Assert.Null (Find ("RateUs"));
		dialogs.SendMessage ("CloseDialog");
		Assert.Null (Find ("Exit"));
		Assert.True (Unlocked ());
		dialogs.SendMessage ("ExitApplication");
		Assert.Equal (1, Host.quitCalls);
		// The ad-free dialog also locks the controls. The privacy policy link is the second opened
		// URL.
		dialogs.SendMessage ("ShowAdFreeDialog");
		Assert.NotNull (Find ("AdFree"));
		Assert.False (Unlocked ());
		dialogs.SendMessage ("PrivacyPolicy");
		Assert.Equal (2, Host.openedURLs.Count);

		// While AppController.isDialogue is set, Escape must not open the exit dialog. The flag is
		// cleared again before leaving for the shop.
		AppController.isDialogue = true;
		dialogs.SendMessage ("CloseDialog");
		Host.PressKey (KeyCode.Escape);
		Assert.Null (Find ("Exit"));
		AppController.isDialogue = false;
		dialogs.SendMessage ("PlayButton");
		// The scene switch is only seen after a frame.
		Host.Frame ();
		Assert.Equal ("Shop", Scene ());

		// The same handler in Settings shows no dialog on Escape.
		Open ("Settings", Dialogs);
		Host.PressKey (KeyCode.Escape);
		Assert.Null (Find ("Exit"));
		Assert.Null (Find ("RateUs"));
	}

	[Fact]
	public void RemoveAdsTakesTheBannerAndTheAdObjectsAway ()
	{
		// Set before Open so the ad script sees the purchase when the scene starts.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		string[] ads = { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" };
		Open ("Main Menu", () => {
			Dialogs ();
			M ("AdMob").AddComponent<GoogleMobileAdsDemoScript> ();
			foreach (string ad in ads) M (ad);
		});
		// Removal is expected one frame after start. The Dialogs object must survive.
		Host.Frame ();
		foreach (string ad in ads) Assert.Null (Find (ad));
		Assert.NotNull (Find ("Dialogs"));
	}

	[Fact]
	public void CrossPromotionShowsOnlyInTheMainMenu ()
	{
		// Kept across scenes as a child of the first scene's persistent sound manager.
		Host.Build (() => M ("CrossPromo", ShopScene.MakeSoundManager ()).AddComponent<ActiveThisInScene> ());
		// Reused for both menu opens so the second open rebuilds the same objects.
		System.Action menu = () => {
			Dialogs ();
			M ("Check Links").AddComponent<CheckLink> ();
		};
		Open ("Main Menu", menu);
		Host.Frame ();
		// CrossPromo must show in Main Menu, hide after the Shop loads, and show again on
		// reopening without an extra frame.
		Assert.NotNull (Find ("CrossPromo"));
		Host.Load ("Shop");
		Host.Frame ();
		Assert.Null (Find ("CrossPromo"));
		Open ("Main Menu", menu);
		Assert.NotNull (Find ("CrossPromo"));
	}

	[Fact]
	public void MoreGamesLogsItsEvent ()
	{
		Open ("Main Menu", () => {
			M ("GAv4").AddComponent<GoogleAnalyticsV4> ();
			M ("MoreGames").AddComponent<GAMoreGames> ().callName = "MoreGamesButton";
		});
		Get<GAMoreGames> ("MoreGames").OnClickedShowLog ();
		// Exactly one event is logged, and its slash-separated text includes the button's
		// callName.
		Assert.Equal (new [] { "MoreGames/MoreGamesButton/MainMenu/3" }, Get<GoogleAnalyticsV4> ("GAv4").loggedEvents);
	}

	/// <summary>
	/// A sprite item whose locked child button has a "video" marker, plus a UI button with a
	/// "video_icon" child; both start locked.
	/// </summary>
	static void Locks ()
	{
		M ("WatchVideoHandler").AddComponent<WatchVieo> ();
		GameObject toy = ShopScene.SpriteBox ("Toy", 3, 0, null, true, false);
		toy.AddComponent<ChangeSprite> ().sp = new Sprite { name = "unlocked" };
		GameObject locked = ShopScene.Button ("LockedToy", 0, 0, toy, "Change");
		locked.AddComponent<WatchVideoHandler> ();
		M ("video", locked);
		GameObject ui = M ("LockedUI");
		ui.AddComponent<Button> ();
		ui.AddComponent<UI_Button_WatchVideoHandler> ();
		M ("video_icon", ui);
	}

	[Fact]
	public void RewardedVideoUnlocksAnItemForGood ()
	{
		Open ("Toys", Locks);
		// The first click on a locked item consumes the video: the marker goes but the sprite is
		// unchanged. The second click applies the sprite.
		Host.Click (At ("LockedToy"));
		Assert.Null (Get<SpriteRenderer> ("Toy").sprite);
		Assert.Null (Find ("video"));
		Host.Click (At ("LockedToy"));
		Assert.Equal ("unlocked", Get<SpriteRenderer> ("Toy").sprite.name);

		Assert.False (Get<Button> ("LockedUI").enabled);
		// WatchVideoCaller unlocks the UI button.
		Find ("LockedUI").SendMessage ("WatchVideoCaller");
		Assert.True (Get<Button> ("LockedUI").enabled);

		// After reopening, both locks stay open, so a single click applies the sprite.
		Open ("Toys", Locks);
		Assert.Null (Find ("video"));
		Assert.Null (Find ("video_icon"));
		Assert.True (Get<Button> ("LockedUI").enabled);
		Host.Click (At ("LockedToy"));
		Assert.Equal ("unlocked", Get<SpriteRenderer> ("Toy").sprite.name);
	}

	[Fact]
	public void RemoveAdsUnlocksEveryLock ()
	{
		// With RemoveAds set, every lock opens without any video.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Open ("Toys", Locks);
		Assert.Null (Find ("video"));
		Assert.True (Get<Button> ("LockedUI").enabled);
		Host.Click (At ("LockedToy"));
		Assert.Equal ("unlocked", Get<SpriteRenderer> ("Toy").sprite.name);
	}

	/// <summary>
	/// Makes a tappable sprite that runs method after checkCount taps. It also gets a wrapper
	/// object to destroy and the shared CartHand hint.
	/// </summary>
	static OnCartItemCollision Tapped (string name, float x, int checkCount, string method)
	{
		GameObject go = ShopScene.SpriteBox (name, x, 0, null, false);
		OnCartItemCollision item = go.AddComponent<OnCartItemCollision> ();
		item.checkCount = checkCount;
		item.methodToCallOnCheckCount = method;
		item.toDestroyObject = M (name + "Wrap");
		item.HandIndicator = Find ("CartHand");
		return item;
	}

	[Fact]
	public void CartTapsCountRunTheirMethodAndTheCoinsGoInOrder ()
	{
		// The builder fills this array again on each open, so the items always belong to the
		// current scene.
		var items = new OnCartItemCollision[5];
		System.Action cart = () => {
			M ("CartHand");
			ShopScene.Make ("Character", 9, -1);
			// Three chips, each with checkCount 3 and the same method. The test expects the cart
			// to move only after the third chip's tap.
			for (int i = 0; i < 3; i++) items [i] = Tapped ("Chip" + i, i, 3, "MoveCartAndItems");
			items [3] = Tapped ("Opener", 4, 1, "DestroyPacketChip");
			items [4] = Tapped ("Repair", 5, 1, "DestroyPacketButtonRepair");
			foreach (string name in new [] { "Packet_Chip", "Packet_ButtonRepair" }) M (name);
			foreach (string name in new [] { "Done_2", "Done_3", "Org_Btn0", "Org_Btn1", "Org_Btn2", "Org_Btn3" })
				ShopScene.SpriteBox (name, 0, 5, null, false, false);
			// Coins sit at x 8.88 with their colliders off. The test enables them one at a time,
			// starting from ActivateC_5.
			foreach (string coin in new [] { "C_5", "C_10", "C_20", "C_30" }) Tapped (coin, 8.88f, 9, "").GetComponent<BoxCollider2D> ().enabled = false;
		};
		Open ("Cart", cart);
		items [0].SendMessage ("OnClickSpriteOnOff");
		// Reopening throws away the first tap, so counting restarts on fresh items.
		Open ("Cart", cart);
		// Expected to move the hand hint to (0.4, -1).
		items [0].EnableBoxCollider ();
		Assert.Equal (new Vector2 (0.4f, -1), At ("CartHand"));
		items [0].SendMessage ("OnClickSpriteOnOff");
		items [1].SendMessage ("OnClickSpriteOnOff");
		// One frame after the first taps, the hint and Chip0's wrapper are gone. Chip0 loses its
		// collider but stays visible, and the particle plays.
		Host.Frame ();
		Assert.Null (Find ("CartHand"));
		Assert.Null (Find ("Chip0Wrap"));
		Assert.Null (items [0].GetComponent<BoxCollider2D> ());
		Assert.True (items [0].GetComponent<SpriteRenderer> ().enabled);
		Assert.True (Get<ParticleSystem> ("Particle").isPlaying);
		Assert.Equal (0, At ("Main Camera").x);
		// The third tap starts the move, and by 2.1 s the camera is at 9.5.
		items [2].SendMessage ("OnClickSpriteOnOff");
		Host.Run (2.1f);
		Assert.Equal (9.5f, At ("Main Camera").x, 2);

		// Opener and Repair need one tap each. Org_Btn3 shows at once, but the packets are
		// destroyed about a second later, when the Done sprites also show.
		items [3].SendMessage ("OnClickSpriteOnOff");
		items [4].SendMessage ("OnClickSpriteOnOff");
		Assert.True (Get<SpriteRenderer> ("Org_Btn3").enabled);
		Assert.NotNull (Find ("Packet_Chip"));
		Host.Run (1.1f);
		Assert.Null (Find ("Packet_Chip"));
		Assert.Null (Find ("Packet_ButtonRepair"));
		Assert.True (Get<SpriteRenderer> ("Done_2").enabled && Get<SpriteRenderer> ("Done_3").enabled);

		// Only C_5 is enabled at first. The 5.1 s run lets the coins settle, with C_30 at y -0.96.
		items [0].ActivateC_5 ();
		Assert.False (Get<BoxCollider2D> ("C_10").enabled);
		Host.Run (5.1f);
		Assert.Equal (-0.96f, At ("C_30").y, 2);
		string[] coins = { "C_5", "C_10", "C_20", "C_30" };
		// Destroying each coin must enable the next one, so they are collected in order.
		for (int i = 0; i < 4; i++) {
			Assert.True (Get<BoxCollider2D> (coins [i]).enabled);
			if (i < 3) Assert.False (Get<BoxCollider2D> (coins [i + 1]).enabled);
			Find (coins [i]).SendMessage ("DestroyCurrency");
		}
		// After the last coin, the camera and character move on to the asserted x positions.
		Host.Run (3.1f);
		Assert.Equal (13.5f, At ("Main Camera").x, 2);
		Assert.Equal (16.87f, At ("Character").x, 2);
	}

	[Fact]
	public void CompletionParticlePlaysShowsTheBannerAndGoesBackToTheShop ()
	{
		// The builder only attaches the banner. The CompletionParticle object is looked up in the
		// opened scene.
		Open ("Mixing_Cookie", () => Get<CompletionParticle> ("CompletionParticle").treatmentCompleted = M ("completed", null, false));
		// Plays the particle, shows the banner and records Completed_Mixing_Cookie as 1.
		ProjectManager.complParticle.PlayParticle ();
		Assert.True (Get<ParticleSystem> ("Particle").isPlaying);
		Assert.NotNull (Find ("completed"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Completed_Mixing_Cookie"));
		// Timing: isFromGamePlay is set by 0.5 s, the scene is unchanged at 3.4 s, and the Shop
		// has loaded by 3.6 s.
		Host.Run (0.5f);
		Assert.True (ProjectManager.isFromGamePlay);
		Host.Run (2.9f);
		Assert.Equal ("Mixing_Cookie", Scene ());
		Host.Run (0.2f);
		Assert.Equal ("Shop", Scene ());
	}

	[Fact]
	public void OnePersistentSoundManagerSurvivesSceneLoadsAndPlays ()
	{
		// Splash makes a sound manager on every load. Loading it twice more must not leave a
		// second persistent copy or replace ProjectManager.MFX.
		Host.AddScene ("Splash", -1, () => ShopScene.MakeSoundManager ());
		Host.Load ("Splash");
		SoundManager first = ProjectManager.MFX;
		foreach (string scene in new [] { "Main Menu", "Shop", "Splash", "Splash" }) Host.Load (scene);
		Host.Frame ();
		Assert.Single (Object.FindObjectsOfType<DontDestroyOnLoad> ());
		Assert.Same (first, ProjectManager.MFX);
		ProjectManager.PlaySound (SoundName.btn_press);
		// PlaySound picks the source by the SoundName value as an index.
		Assert.True (first.sources [(int)SoundName.btn_press].isPlaying);
	}

	[Fact]
	public void SmallPartsChainIconsLockTheBackButtonAndSwapSprites ()
	{
		// Captured by the builder so the later steps can reach these objects.
		GameObject popup = null, face = null;
		Open ("Parts", () => {
			ActivateNextIcon first = M ("Icon1").AddComponent<ActivateNextIcon> ();
			first.NextIcon = M ("Icon2", null, false);
			first.NextIcon.AddComponent<ActivateNextIcon> ().isLastIcon = true;
			foreach (string name in new [] { "Back", "chosni icon", "toys basket" }) ShopScene.Button (name, 0, 0, null, "");
			popup = M ("Popup", null, false);
			popup.AddComponent<BackButton> ().backButton = Find ("Back");
			face = M ("Face");
			face.AddComponent<SpriteRenderer> ();
			face.AddComponent<ChangeSprite> ().setOfSprites = ShopScene.Sprites ("s0", "s1");
			face.GetComponent<ChangeSprite> ().sp = new Sprite { name = "sp" };
			face.AddComponent<ChangeLips> ().laugh = new Sprite { name = "laugh" };
			face.GetComponent<ChangeLips> ().cry = new Sprite { name = "cry" };
			Anim (face, true);
			face.AddComponent<ColorController> ();
			face.AddComponent<animation_controller> ();
		});
		// Activating Icon1 hides it and moves ProjectManager.activateNextIcon to Icon2. Icon2 is
		// marked last, so activating it leaves it visible.
		ProjectManager.activateNextIcon.Activate ();
		Assert.Null (Find ("Icon1"));
		Assert.Equal ("Icon2", ProjectManager.activateNextIcon.name);
		ProjectManager.activateNextIcon.Activate ();
		Assert.NotNull (Find ("Icon2"));

		// While the popup is active, the Back button, its collider and the other buttons are
		// disabled. Hiding the popup restores them.
		popup.SetActive (true);
		Assert.False (Get<tk2dButton> ("Back").enabled || Get<BoxCollider> ("Back").enabled || Get<tk2dButton> ("toys basket").enabled);
		popup.SetActive (false);
		Assert.True (Get<tk2dButton> ("Back").enabled && Get<BoxCollider> ("Back").enabled && Get<tk2dButton> ("chosni icon").enabled);

		SpriteRenderer sprite = face.GetComponent<SpriteRenderer> ();
		// Each step is "message/expected sprite name". ChangeNextSprite walks setOfSprites in
		// order, s0 then s1.
		foreach (string step in new [] { "Change/sp", "ChangeNextSprite/s0", "ChangeNextSprite/s1", "Laugh/laugh", "Cry/cry" }) {
			face.SendMessage (step.Split ('/') [0]);
			Assert.Equal (step.Split ('/') [1], sprite.sprite.name);
		}
		// StopTransparency is expected to leave the Animator bool StartTransparency0 true.
		face.SendMessage ("StopTransparency");
		Assert.True (face.GetComponent<Animator> ().GetBool ("StartTransparency0"));
		face.SendMessage ("animation_stop");
		Assert.False (face.GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void SmallPartsBlinkCountAndPassAMessageOnAHit ()
	{
		GameObject blink = null;
		Open ("Parts", () => {
			blink = M ("Blink");
			blink.AddComponent<SpriteRenderer> ();
			blink.AddComponent<AudioSource> ();
			blink.AddComponent<Toggle_Sprite> ().spritesToToggle = ShopScene.Sprites ("off", "on");
			// The looping counter starts at 9. Its text is expected as "09", "10", then "00", one
			// step per second.
			TextCounter counter = M ("Counter").AddComponent<TextCounter> ();
			counter.gameObject.AddComponent<Text> ();
			counter.keepCountingLoop = true;
			counter.fromNumber = 9;
			GameObject lips = M ("Lips");
			lips.AddComponent<SpriteRenderer> ();
			lips.AddComponent<ChangeLips> ().laugh = new Sprite { name = "laugh" };
			// Cloth watches for Sock. With exact matching off, "Sock(Clone)" also counts, and
			// moving it onto the cloth must send Laugh to the lips.
			ClothCollisionDetector cloth = ShopScene.SpriteBox ("Cloth", 0, 0).AddComponent<ClothCollisionDetector> ();
			cloth.detectCollisionWith = ShopScene.SpriteBox ("Sock", 5, 0);
			cloth.targetObject = lips;
			cloth.message = "Laugh";
			cloth.iShouldCheckExactString = false;
			ShopScene.SpriteBox ("Sock(Clone)", 5, 3);
		});
		Text text = Get<Text> ("Counter");
		// Each second Blink swaps sprites, and it plays its sound when switching to "off".
		Host.Run (1);
		Assert.Equal ("on", Get<SpriteRenderer> ("Blink").sprite.name);
		Assert.Equal ("09", text.text);
		Host.Run (1);
		Assert.Equal ("off", Get<SpriteRenderer> ("Blink").sprite.name);
		Assert.True (Get<AudioSource> ("Blink").isPlaying);
		Assert.Equal ("10", text.text);
		Host.Run (1);
		Assert.Equal ("00", text.text);
		Assert.Equal ("on", Get<SpriteRenderer> ("Blink").sprite.name);
		// A deactivated blinker keeps its last sprite.
		blink.SetActive (false);
		Host.Run (1.5f);
		Assert.Equal ("on", blink.GetComponent<SpriteRenderer> ().sprite.name);

		Find ("Sock(Clone)").transform.position = new Vector3 (0.5f, 0);
		Host.Frame ();
		Assert.Equal ("laugh", Get<SpriteRenderer> ("Lips").sprite.name);
	}
}
