using System.Collections.Generic;
using UnityEngine;

public class WhichItem : MonoBehaviour {


	public GameObject[] items;
	public GameObject[] plates;
	static Dictionary<string,int> jk;



	void Start () {
        ProjectManager.complParticle.PlayParticle();
		ActivateItem ();
	}

	void ActivateItem()
	{
		foreach (GameObject item in items) {
			item.SetActive (false);
		}
		// TelraraKey picks a matching item and plate: circle 0, heart 1, star 2. Items and plates must
		// keep that order. Any other or missing value leaves every item hidden. Plates are not
		// reset here.
		switch (PlayerPrefs.GetString("TelraraKey"))
		{
		case "circle":
			items[0].SetActive(true);
			plates[0].SetActive(true);
			
			break;
		case "heart":
			items[1].SetActive(true);
			plates[1].SetActive(true);
			
			
			break;
		case "star":
			items[2].SetActive(true);
			plates[2].SetActive(true);
			
			break;
		}
	}

}
