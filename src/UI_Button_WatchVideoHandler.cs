/*
 * Keeps a UI Button disabled until a rewarded video is watched, tracked by a PlayerPrefs int keyed
 * by this object's name. WatchVideoCaller asks the object named WatchVideoHandler to show the ad,
 * and VideoWatched stores 1 and unlocks the button. A nonzero RemoveAds pref or a stored 1 unlocks
 * it in Awake.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UI_Button_WatchVideoHandler : MonoBehaviour
{
	void Awake()
	{
		if ( PlayerPrefs.GetInt ("RemoveAds") == 0){
			if (!hasVideoWatched ()) {
				// Records this object's name under ObjectToFind; WatchVideoCaller writes it again
				// before every ad request.
				PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);
				this.gameObject.GetComponent<Button>().enabled =false;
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
		// The key read here is this object's name, the one VideoWatched writes.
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

		DestroyVideoButton ();

	}

	private void DestroyVideoButton()
	{

			// Destroy takes effect after the current frame, so child indices stay valid while this
			// loop runs.
			for (int i = 0; i < this.gameObject.transform.childCount; i++)
			{
				if (this.gameObject.transform.GetChild (i).name.Contains ("video")) {
					Destroy (this.gameObject.transform.GetChild (i).gameObject);
				}
			}
		this.gameObject.GetComponent<Button>().enabled =true;
	}
	/// <summary>
	/// Swaps the tk2dButton and 3D BoxCollider for a BoxCollider2D of 0.81 by 0.83 after one
	/// second.
	/// </summary>
	IEnumerator EnableDragableCollider(){
		Destroy (this.gameObject.GetComponent<tk2dButton> ());
		Destroy (this.gameObject.GetComponent<BoxCollider> ());
		yield return new WaitForSeconds (1f);
		this.gameObject.AddComponent<BoxCollider2D> ();
		this.gameObject.GetComponent<BoxCollider2D> ().size = new Vector2(0.81f,0.83f);
	}
}
