/*
 * Removes objToDestroy and this object after passing drag on to nextObjectdraggable by enabling
 * its collider. When there is no next object and isLastCheckOut is set, it switches to the
 * after-checkout scene instead.
 */
using UnityEngine;

public class DestroyObj : MonoBehaviour {

	public GameObject objToDestroy;
	public GameObject nextObjectdraggable;

	public bool isLastCheckOut;

	public void DestroyObject(){
		SetDragOfNext ();
		Destroy (objToDestroy);
		Destroy (this.gameObject);

	}

	public void SetDragOfNext(){
		if (nextObjectdraggable != null) {
			nextObjectdraggable.GetComponent<BoxCollider2D> ().enabled = true;
		} else {
			if (isLastCheckOut) {
				ProjectManager.checkOutSceneController.CheckOutScene (false);
				ProjectManager.checkOutSceneController.AfterCheckOutScene (true);
			}
		}
	}
}
