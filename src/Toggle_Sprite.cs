/*
 * While enabled, this loops forever. It waits onOffAfterTime, shows spritesToToggle[1], waits
 * again, then restores spritesToToggle[0] and plays any AudioSource on the object. It writes to
 * the SpriteRenderer when one exists and otherwise to a UI Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Toggle_Sprite : MonoBehaviour
{

    public Sprite[] spritesToToggle;
    public bool onOffRandomly;

    [Range(0, 5)]
    public float onOffAfterTime = 1;

    public float minRange = 1;
    public float maxRange = 3;

    void OnEnable()
    {
        if(onOffRandomly)
        {
            // One delay is drawn per enable, for example between 1 and 3 seconds, and reused for
            // every blink until the next OnEnable; maxRange above 5 can exceed the inspector
            // slider.
            onOffAfterTime = Random.Range(minRange, maxRange);
        }
        // Each OnEnable starts a new loop, and deactivating the GameObject stops it.
        StartCoroutine(Toggle());
    }

    public IEnumerator Toggle()
    {
        while (true)
        {
            yield return new WaitForSeconds(onOffAfterTime);
            if (gameObject.GetComponent<SpriteRenderer>() == null)
            {
                // spritesToToggle needs at least two entries; only indices 0 and 1 are used.
                gameObject.GetComponent<Image>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                gameObject.GetComponent<Image>().sprite = spritesToToggle[0];

                
                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().Play();
                }
            }
        }    
    }
}
