/*
 * Puts a tk2dButton behind a rewarded video by redirecting its click to WatchVideoCaller on this
 * object until a PlayerPrefs int keyed by this object's name is 1. Awake saves the button's
 * original target and message. VideoWatched stores 1, restores the saved call and removes the
 * video children. A nonzero RemoveAds pref or an earlier watch leaves the button's own call in
 * place.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideoHandler : MonoBehaviour
{
	/// <summary>
	/// Original tk2dButton target and message, filled by Awake only when the redirect is applied.
	/// </summary>
	private GameObject currTargetObject;
	private string currMessageName;

	private BoxCollider2D coll;
	void Awake()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (!hasVideoWatched ()) {
				PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);
				currTargetObject = this.gameObject.GetComponent<tk2dButton> ().targetObject;
				currMessageName = this.gameObject.GetComponent<tk2dButton> ().messageName;
				this.gameObject.GetComponent<tk2dButton> ().targetObject = this.gameObject;
				this.gameObject.GetComponent<tk2dButton> ().messageName = "WatchVideoCaller";
			} else {
				DestroyVideoButton ();
			}
		} else {
			DestroyVideoButton ();
		}
	}

	void ResetPlayerPrefs()
	{
		PlayerPrefs.SetInt(this.gameObject.name,0);
	}

	public bool hasVideoWatched()
	{
		Debug.Log("hasVideoWatched : "+PlayerPrefs.GetInt(this.gameObject.name));
		if(PlayerPrefs.GetInt(this.gameObject.name)==1)
		{
			return true;
		}
		else
		{
			return false;
		}	
	}

	public void WatchVideoCaller()
	{
		if (GameObject.Find ("WatchVideoHandler") != null) {

			PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);

			GameObject.Find ("WatchVideoHandler").GetComponent<WatchVieo> ().SendMessage ("ShowRewardedAd");
		}
	}

	public void VideoWatched()
	{
		PlayerPrefs.SetInt(this.gameObject.name, 1);
		// A saved message naming EnableDragableCollider is not restored; the button is swapped for
		// a BoxCollider2D instead.
		if (!currMessageName.Contains ("EnableDragableCollider")) {
			this.gameObject.GetComponent<tk2dButton> ().targetObject = currTargetObject;
			this.gameObject.GetComponent<tk2dButton> ().messageName = currMessageName;
		} else {
			StartCoroutine (EnableDragableCollider ());
		}
		DestroyVideoButton ();
	}

	private void DestroyVideoButton()
	{
		
		for (int i = 0; i < this.gameObject.transform.childCount; i++) {
			if (this.gameObject.transform.GetChild (i).name.Contains ("video")) {
				Destroy (this.gameObject.transform.GetChild (i).gameObject);
			}
		}
	}
	/// <summary>
	/// Destroy is deferred, so the one-second wait lets the BoxCollider go before the BoxCollider2D
	/// is added.
	/// </summary>
	IEnumerator EnableDragableCollider(){
		Destroy (this.gameObject.GetComponent<tk2dButton> ());
		Destroy (this.gameObject.GetComponent<BoxCollider> ());
		yield return new WaitForSeconds (1f);
		this.gameObject.AddComponent<BoxCollider2D> ();
		this.gameObject.GetComponent<BoxCollider2D> ().size = new Vector2(0.81f,0.83f);
	}
}
