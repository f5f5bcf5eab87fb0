/*
 * Logs a MoreGames analytics event labelled callName through the GAv4 object's GoogleAnalyticsV4
 * component, which it finds at Start.
 */
using UnityEngine;

public class GAMoreGames : MonoBehaviour {

	GoogleAnalyticsV4 obj;
	public string callName;

	void Start () {
		obj = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4>();
	}

	public void OnClickedShowLog(){
		obj.LogEvent ("MoreGames", callName, "MainMenu", 3);
	}
}
