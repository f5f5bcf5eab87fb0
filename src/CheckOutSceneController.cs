/*
 * Drives the checkout sequence. It enables the checkout button and swaps in the chosen item's
 * sprite. A timed coroutine then slides the item and slider, flashes a scan, shows a random price,
 * raises the bill and reveals the coins. The instance registers itself in ProjectManager at Awake,
 * so DemandController, DestroyObj and CupCollided can reach it. ProjectManager.itemIndex selects
 * the item sprite, and ProjectManager.checkoutItemPos picks one of two item positions; the
 * coroutine clears that flag after the slide.
 */
using UnityEngine;
using System.Collections;

public class CheckOutSceneController : MonoBehaviour {

	public GameObject checkOutButton;
	public GameObject item;
	public Sprite[] spritesToChange;
	public GameObject dummySliderLayer;
	public GameObject orgLayer;
	public GameObject checkOutScene;
	public GameObject afterCheckOutScene;

	public GameObject afterCheckOutItem;

    public GameObject finalHandIndicator;

	void Awake () {
		ProjectManager.checkOutSceneController = this;
	}

	public void MakeCheckOutClickable(bool value){
		ProjectManager.EnableDisableButtonFunctionality (checkOutButton, value);
	}

	public void ActivateCheckOutScene(){
		ItemsToActivate ();
        ProjectManager.handIndicator.HideHandIndicator();
        CheckOutScene (true);
	}


	public void CheckOutScene(bool value){
		checkOutScene.SetActive (value);
	}

	public void AfterCheckOutScene(bool value){
		ProjectManager.complParticle.PlayParticle ();
		afterCheckOutScene.SetActive (value);
	}
	public void ItemsToActivate(){
		// ProjectManager.itemIndex must be a valid index into spritesToChange, because the same
		// sprite goes to both item and afterCheckOutItem.
		item.GetComponent<SpriteRenderer> ().sprite = spritesToChange [ProjectManager.itemIndex];
		// When checkoutItemPos is set, the item starts at an alternate position, and
		// PlayCheckOutAnimation reads the same flag to pick its matching start point.
		if (ProjectManager.checkoutItemPos) {
			item.transform.position = new Vector3 (-4.41f, 0.7f, 0);
		}

		afterCheckOutItem.GetComponent<SpriteRenderer> ().sprite = spritesToChange [ProjectManager.itemIndex];
	}

    public void PlayCheckOutAnimation()
    { 
        Debug.Log("PlayCheckOutAnim");
        // The collider and drag script are turned off first so the player cannot move the item
        // while iTween slides it.
        item.GetComponent<BoxCollider2D>().enabled = false;
        item.GetComponent<bottleDraging>().enabled = false;

        if (!ProjectManager.checkoutItemPos)
        {
            item.transform.position = new Vector2(-1.58f, 0.293f);
        }
        else {
            item.transform.position = new Vector2(-1.83f, 0.9790990f);
        }
        
        dummySliderLayer.SetActive (false);
		orgLayer.SetActive (true);

		StartCoroutine (StartCheckOutAnim ());
	}



	IEnumerator StartCheckOutAnim(){

		ProjectManager.PlaySound (SoundName.slider, false, 0);

		// The slider layer and the item both move linearly for 3 seconds, matching the 3 second
		// wait below, so the scan starts once both arrive.
		iTween.MoveTo (GameObject.Find ("SliderLayer"),iTween.Hash("x",-0.65f,"time",3, "easeType", iTween.EaseType.linear)); 
		iTween.MoveTo (item, iTween.Hash ("x", -0.11f, "time", 3, "easeType", iTween.EaseType.linear)); 

		yield return new WaitForSeconds (3f);

		// Clearing the flag here makes the next checkout use the default positions in
		// ItemsToActivate and PlayCheckOutAnimation.
		ProjectManager.checkoutItemPos = false;


		ProjectManager.EnableDisableSpriteRenderer (GameObject.Find ("scan layer"), true);
		ProjectManager.PlaySound (SoundName.scan, false, 0);

		// With int bounds, Random.Range excludes the maximum, so randPrice is 0 to 4 and Prices
		// needs at least five children.
		int randPrice = Random.Range (0, 5);
		GameObject.Find ("Prices").transform.GetChild (randPrice).GetComponent<SpriteRenderer> ().enabled = true;


		yield return new WaitForSeconds (0.4f);
		ProjectManager.EnableDisableSpriteRenderer (GameObject.Find ("scan layer"), false);
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (GameObject.Find ("BillMask"),iTween.Hash("y",GameObject.Find ("BillMask").transform.position.y + 1f,"time",5f, "easeType", iTween.EaseType.linear));
		ProjectManager.PlaySound (SoundName.bill_out, false, 0);

		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (1.5f);

		// The same randPrice child is hidden again 0.4 + 0.6 + 0.5 + 1.5 = 3 seconds after it
		// appeared.
		GameObject.Find ("Prices").transform.GetChild (randPrice).GetComponent<SpriteRenderer> ().enabled = false;

		yield return new WaitForSeconds (1f);

		GameObject.Find ("C_5").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("C_5").GetComponent<iTweenMoveHelper>().enabled = true;

		GameObject.Find ("C_10").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("C_10").GetComponent<iTweenMoveHelper>().enabled = true;


		GameObject.Find ("C_20").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("C_20").GetComponent<iTweenMoveHelper>().enabled = true;


		GameObject.Find ("C_30").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("C_30").GetComponent<iTweenMoveHelper>().enabled = true;


		// Only C_5 gets its collider enabled here; the other coins are shown and animated but no
		// collider is turned on for them.
		GameObject.Find ("C_5").GetComponent<BoxCollider2D> ().enabled = true;
    }



	/// <summary>
	/// The character is sent out and the hand indicator and drag parts go at once. The item is
	/// moved now and destroyed one second later, so it stays visible at the new position for that
	/// second.
	/// </summary>
	void OnCollisionMoveCharacterAndReloadScene(){
		ProjectManager.doorCharacterDemandManager.MoveCharacterOutHelper ();
        Destroy(finalHandIndicator);
        Destroy(afterCheckOutItem.GetComponent<BoxCollider2D>());
        Destroy(afterCheckOutItem.GetComponent<bottleDraging>());
        Destroy(afterCheckOutItem, 1f);
        afterCheckOutItem.transform.position = new Vector2(-3.806f, 0.517f);
	}
    private void ShowFinalHandIndicator()
    {
        finalHandIndicator.SetActive(true);
    }

    private void HideFinalHandIndicator()
    {
        finalHandIndicator.SetActive(false);
    }
}
