/*
 * When a collision reaches an object whose str is "milk", it switches on the assigned Animator.
 * Milk_Anim shows the milk layer and starts Milk_Dely, which plays the milk sound and, 1.5 s
 * later, swaps the current packet for the next one. It then shows the "milk_s" sprite and disables
 * the UI Buttons under "ItemCollection_1".
 */
using UnityEngine;
using System.Collections;

public class Script_MilkShake_f : MonoBehaviour {

    public Animator Animation;
    public string str;
    public GameObject NextPacket;
    public GameObject CurrentPacket;
    public GameObject MilkLayer;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Milk_Anim()
    {
        MilkLayer.SetActive(true);
        StartCoroutine(Milk_Dely());
    }

    IEnumerator Milk_Dely()
    {
        ProjectManager.PlaySound(SoundName.milk);
        yield return new WaitForSeconds(1.5f);
        CurrentPacket.SetActive(false);
        NextPacket.SetActive(true);
        GameObject.Find("milk_s").GetComponent<SpriteRenderer>().enabled = true;

        GameObject itemCollection = GameObject.Find("ItemCollection_1");

        // Only direct children are visited; a child without a Button is skipped, not treated as an
        // error.
        for (int i = 0; i < itemCollection.transform.childCount; i++)
        {
            if (itemCollection.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>() != null)
            {
                itemCollection.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(str == "milk")
        {
            print("Helloooo");
            Animation.GetComponent<Animator>().enabled = true;
        }
    }
}
