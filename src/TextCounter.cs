/*
 * Every changeAfterTime seconds while keepCountingLoop holds, writes a counter into this object's
 * Text, zero-padding values below 10.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextCounter : MonoBehaviour {

	public int fromNumber = 0;
	public int toNumber = 10;
	public bool keepCountingLoop=false;
	[Range(0f,5f)]
	[Header("Time Will Change After X seconds")]
	public float changeAfterTime = 1;

	// Use this for initialization
	void Start () {
		StartCoroutine (StartCounting ());
	}

	IEnumerator StartCounting(){

		while (keepCountingLoop) {
			yield return new WaitForSeconds (changeAfterTime);

			// With the defaults 0 and 10 it shows 00 to 09, then 10; reaching toNumber sets -1,
			// which the increment below turns back to 0.
			if (fromNumber < 10) {
				this.gameObject.GetComponent<Text>().text = "0" + fromNumber;
			} else {
				this.gameObject.GetComponent<Text>().text = "" + fromNumber;
				if (fromNumber == toNumber) {
					fromNumber = -1;
				}

			}
			if (fromNumber > toNumber) {
				fromNumber--;
			} else {
				fromNumber++;
			}
		}
	}
}
