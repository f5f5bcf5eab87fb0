// Stand-ins for the ad and analytics services: the banner script (GoogleMobileAdsDemoScript), the
// analytics tracker (GoogleAnalyticsV4) and rewarded video ads (UnityEngine.Advertisements).
// No network: the banner only logs, analytics keeps and prints each event, and an ad plays at once
// and is reported as watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void DestroyBanner ()
	{
		Debug.Log ("Banner destroyed");
	}
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public readonly List<string> loggedEvents = new List<string> ();

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		string line = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
		loggedEvents.Add (line);
		Debug.Log ("Analytics event " + line);
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Rewarded ad " + placementId + " played to the end");
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}
	}
}
