/*
 * Handles the decoration step. A bottom-bar tab selects which placedObjects entry is decorated,
 * and menu clicks pick a cream, single cream, sprinkle or bunty sprite. Placements clone the
 * sprinkle or bunty template at the pointer and parent the clone under that object. Every placed
 * clone is pushed on a stack, so Undo removes the most recent one first. Index is shared state:
 * OnDownBar sets it, and every placement and sprite change reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DecorController : MonoBehaviour {

	public GameObject[] downBarelements;
	public GameObject[] placedObjects;
	/// <summary>
	/// Indexes both downBarelements and placedObjects; it stays 0 until OnDownBar runs.
	/// </summary>
	int Index;
	public Sprite[] creams;
	public Sprite[] singleCreams;
	public Sprite[] sprinkles;
	public Sprite[] bunties;
	public GameObject sprinkleClone;
	public GameObject buntyClone;

	int buntySortingOrder = -1;
	int sprinkleSortingOrder = -1;

	string buntysortingLayer;
	string sprinklesortingLayer;

	Stack<GameObject> stack; 

	void Awake () {
		stack = new Stack<GameObject>();
		ProjectManager.decorController = this;
	}

	/// <summary>
	/// Exactly one bar element stays active: all are hidden first, then the chosen index is shown.
	/// </summary>
	void OnDownBar(int index){
		AllDownBarFalse ();
		downBarelements [index].SetActive (true);
		Index = index;
	}

	void AllDownBarFalse(){
        foreach (GameObject o in downBarelements) {
			o.SetActive (false);
		}
	}

	void SprinkleClicked(int index){
		ProjectManager.activateCreamClick = false;
		sprinkleClone.GetComponent<SpriteRenderer> ().sprite = sprinkles [index];
		Debug.Log ("SprinkleClicked : "+index);
	}

	void PlaceSprinkleOrg(){
		Debug.Log ("PlaceSprinkleOrg : "+placedObjects [Index].name);

		// A target whose name contains Bunties gets a bunty rather than a sprinkle through this
		// same entry point.
		if (placedObjects [Index].name.Contains ("Bunties")) {
			PlaceBuntiesOrg ();
		} else {
			// The template renderer is on only around the Instantiate call, so clones are visible
			// while the template stays hidden.
			sprinkleClone.GetComponent<SpriteRenderer> ().enabled = true;
			// The clone is placed at the pointer's world position with z forced to 0.
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			GameObject go = Instantiate (sprinkleClone, new Vector3 (pos.x, pos.y, 0), Quaternion.identity) as GameObject;
			stack.Push(go);
			go.transform.SetParent (placedObjects [Index].transform);
			sprinkleClone.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
	void BuntiesClicked(int index){
		Debug.Log ("BuntiesClicked : "+index);
		ProjectManager.activateCreamClick = true;
		buntyClone.GetComponent<SpriteRenderer> ().sprite = bunties [index];
	}

	public void PlaceBuntiesOrg(){
		// A bunty placed from the cream path is drawn at order 202, otherwise at 2, both in
		// Upperdefault; isFromCream is then cleared so the higher order applies to one placement
		// only.
		if(ProjectManager.isFromCream) {
			buntyClone.GetComponent<Renderer> ().sortingOrder = 202;
			buntyClone.GetComponent<Renderer> ().sortingLayerName = "Upperdefault";

		}else{
			buntyClone.GetComponent<Renderer> ().sortingOrder = 2;
			buntyClone.GetComponent<Renderer> ().sortingLayerName = "Upperdefault";
		}

		ProjectManager.isFromCream = false;

		buntyClone.GetComponent<SpriteRenderer> ().enabled = true;
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		GameObject go = Instantiate (buntyClone, new Vector3 (pos.x, pos.y, 0), Quaternion.identity) as GameObject;
		stack.Push (go);
		go.transform.SetParent (placedObjects [Index].transform);
		buntyClone.GetComponent<SpriteRenderer> ().enabled = false;
	}

	void SingleCreamClicked(int index){
		Debug.Log ("SingleCreamClicked : "+index);
		placedObjects [Index].GetComponent<SpriteRenderer> ().sprite = singleCreams [index];
	}

	void CreamitemClicked(int index){
		Debug.Log ("CreameitemClicked : "+index);

		placedObjects [Index].GetComponent<SpriteRenderer> ().sprite = creams [index];
	}



	void LoadPackingScene(){
		GameObject.Find ("Main Camera").transform.position = new Vector3 (13.2f, 0f, -10f);
		GameObject.Find ("CDC_Item").transform.position = new Vector3 (13.49f, -1.8f, 0f);
		GameObject.Find ("CDC_Item").transform.localScale = new Vector3 (0.5f, 0.5f, 1f);

	}
	public void Test()
	{
		Debug.LogError("Test");
	}
	/// <summary>
	/// An empty stack is ignored; otherwise each call destroys one clone, newest first.
	/// </summary>
	public void Undo(){
		if (stack.Count != 0) {
			Destroy (stack.Pop ());
		}

	}
}
