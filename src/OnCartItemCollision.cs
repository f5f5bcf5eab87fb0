/*
 * Reacts to item taps in a scene. Each tap adds to a tally shared by all instances. When the tally
 * reaches checkCount, a named message is sent to the item's own GameObject, which can start camera
 * or object movement. Other public methods turn tapping on or off through the BoxCollider2D and a
 * hand indicator. They also reveal scene sprites after packets are removed, and unlock the coins
 * C_5, C_10, C_20 and C_30 one after another. Scene objects are looked up by exact name with
 * GameObject.Find.
 */
using UnityEngine;
using System.Collections;

public class OnCartItemCollision : MonoBehaviour 
{
    public GameObject toDestroyObject;
    public GameObject HandIndicator;
    /// <summary>
    /// Number of taps, summed over every instance, that triggers the message named below.
    /// </summary>
    public int checkCount = 6;
    /// <summary>
    /// Sent with SendMessage to this GameObject, so a component on it must have a method of exactly
    /// this name; private methods such as MoveCartAndItems are reachable this way.
    /// </summary>
    public string methodToCallOnCheckCount="MoveCartAndItems";
    public bool playHandAnim = true;
    /// <summary>
    /// Shared by every instance, so taps on all items in the scene add to one tally; each item's
    /// Start sets it back to 0, so a scene loaded again starts a new tally.
    /// </summary>
    static int count = 0;
	// Use this for initialization
	void Start () 
	{
		count = 0;
	}

    public void OnClickSpriteOnOff()
    {
        ProjectManager.packetParticle.PlayParticle();
        count++;
        // With checkCount 6, the sixth tap on any item in the scene sends the message and resets
        // the tally, so the next round counts from 1 again.
        if (count == checkCount)
        {
            count = 0;
            gameObject.SendMessage(methodToCallOnCheckCount);
        }
        Destroy(toDestroyObject);
        // Removing the collider stops this item from being tapped a second time.
        Destroy(gameObject.GetComponent<BoxCollider2D>());
        StopHandIndication();
        // Flips the sprite's visibility rather than always hiding it, so an item that starts
        // hidden appears when tapped.
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        
    }

    public void EnableBoxCollider()
    {
        ShowHandIndication();
        if (gameObject.GetComponent<BoxCollider2D>() != null)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void DisableBoxCollider()
    {
        StopHandIndication();
        if (gameObject.GetComponent<BoxCollider2D>() != null)
        {            
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    void StopHandIndication()
    {
        //Hand Indicator Stop code.
        if (HandIndicator != null)
        {
            HandIndicator.SetActive(false);
        }
    }

    void ShowHandIndication()
    {
        //Hand Indicator Play code.
        if (HandIndicator != null)
        {
            HandIndicator.SetActive(true);
            if (playHandAnim)
            {
                // Places the hand just right of and one unit below the item's position.
                HandIndicator.transform.position = new Vector2(gameObject.transform.position.x + 0.4f, gameObject.transform.position.y - 1);
            }
        }
    }

    void MoveCartAndItems()
    {
        Debug.Log("MoveCartAndItems");
        ProjectManager.packetParticle.PlayParticle();
        // Slides the camera to x 9.5 over 2 seconds at constant speed.
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("time", 2.0f, "x", 9.5, "easeType", iTween.EaseType.linear));
    }

    void DestroyPacketChip()
    {
        StartCoroutine(DestroyHelperRoutine("Packet_Chip"));
    }

    /// <summary>
    /// Waits one second, then destroys the named packet and shows the matching Done sprite; names
    /// other than the two checked only get destroyed.
    /// </summary>
    IEnumerator DestroyHelperRoutine(string nameOfPacketToDestroy)
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(GameObject.Find(nameOfPacketToDestroy));
        if (nameOfPacketToDestroy == "Packet_Chip")
        {
            ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Done_2"), true);
        }
        if (nameOfPacketToDestroy == "Packet_ButtonRepair")
        {
            ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Done_3"), true);
        }
    }

    public void DestroyPacketButtonRepair()
    {
        StartCoroutine(DestroyHelperRoutine("Packet_ButtonRepair"));
        // These buttons appear at once, while the packet itself goes one second later.
        ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Org_Btn0"), true);
        ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Org_Btn1"), true);
        ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Org_Btn2"), true);
        ProjectManager.EnableDisableSpriteRenderer(GameObject.Find("Org_Btn3"), true); 
        
    }

    /// <summary>
    /// Counts toward the same shared tally as a tap, but plays no particle and keeps the collider
    /// and sprite as they are.
    /// </summary>
    public void DestroyToDestroyObject()
    {
        count++;
        if (count == checkCount)
        {
            count = 0;
            gameObject.SendMessage(methodToCallOnCheckCount);
        }
        
        Destroy(toDestroyObject);
    }

    public void ActivateC_5()
    {        
        StartCoroutine(CoinsAnimation());
        // C_5 becomes tappable right away, even though the coins only start moving after three
        // seconds.
        GameObject.Find("C_5").GetComponent<BoxCollider2D>().enabled = true;        
    }

    IEnumerator CoinsAnimation()
    {        
        yield return new WaitForSeconds(3.0f);
        // Each coin gets two tweens: a drop to its own height, then a second one started one
        // second later that brings all coins to y -0.96.
        iTween.MoveTo(GameObject.Find("C_5"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.16f, "easeType", iTween.EaseType.easeInBounce));
        iTween.MoveTo(GameObject.Find("C_5"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.96f, "easeType", iTween.EaseType.easeOutBounce, "delay", 1));
        iTween.MoveTo(GameObject.Find("C_10"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.36f, "easeType", iTween.EaseType.easeInBounce));
        iTween.MoveTo(GameObject.Find("C_10"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.96f, "easeType", iTween.EaseType.easeOutBounce, "delay", 1));
        iTween.MoveTo(GameObject.Find("C_20"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.56f, "easeType", iTween.EaseType.easeInBounce));
        iTween.MoveTo(GameObject.Find("C_20"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.96f, "easeType", iTween.EaseType.easeOutBounce, "delay", 1));
        iTween.MoveTo(GameObject.Find("C_30"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.76f, "easeType", iTween.EaseType.easeInBounce));
        iTween.MoveTo(GameObject.Find("C_30"), iTween.Hash("time", 1, "x", 8.88f, "y", -0.96f, "easeType", iTween.EaseType.easeOutBounce, "delay", 1));
    }

    public void DestroyCurrency()
    {
        Destroy(toDestroyObject);
        
        // Tapping C_5 unlocks C_10, C_10 unlocks C_20, C_20 unlocks C_30, and C_30 starts the
        // final move.
        if (gameObject.name.Contains("5"))
        {
            GameObject.Find("C_10").GetComponent<BoxCollider2D>().enabled = true;
        }
        if (gameObject.name.Contains("10"))
        {
            GameObject.Find("C_20").GetComponent<BoxCollider2D>().enabled = true;
        }
        if (gameObject.name.Contains("20"))
        {
            GameObject.Find("C_30").GetComponent<BoxCollider2D>().enabled = true;
        }
        if (gameObject.name.Contains("30"))
        {
            StartCoroutine(WaitAndUpdate());
        }
    }

    /// <summary>
    /// After one second, moves the camera to x 13.5 and the Character to (16.87, -0.44), both over
    /// 2 seconds.
    /// </summary>
    IEnumerator WaitAndUpdate()
    {
        yield return new WaitForSeconds(1);
        ProjectManager.packetParticle.PlayParticle();
        iTween.MoveTo(GameObject.Find("Main Camera"), iTween.Hash("time", 2.0f, "x", 13.5f, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Character"), iTween.Hash("time", 2.0f, "x", 16.87f, "y", -0.44f, "easeType", iTween.EaseType.linear));
    }
}
