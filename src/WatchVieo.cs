using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// On "WatchVideoHandler": plays a rewarded ad and, once it is watched to the end, unlocks the
/// object whose name the video handlers saved in "ObjectToFind".
/// </summary>
public class WatchVieo : MonoBehaviour {

	void ShowRewardedAd () {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show ("rewardedVideo", options);
	}

	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			GameObject.Find (PlayerPrefs.GetString ("ObjectToFind")).SendMessage ("VideoWatched");
		}
	}
}
