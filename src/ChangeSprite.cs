/*
 * Swaps this object's sprite to sp, or to the next setOfSprites entry starting from index 0.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour {

	public Sprite sp;
	public Sprite[] setOfSprites;
	int current;

	void Start () {
	
	}

	public void Change(){
		this.gameObject.GetComponent<SpriteRenderer>().sprite = sp;
	}

	public void ChangeNextSprite(){
		this.gameObject.GetComponent<SpriteRenderer>().sprite = setOfSprites[current];
		current++;
	}

}
