/*
 * Lets this decoration sprite take a click only while it has a sprite and
 * ProjectManager.activateCreamClick is set. A click marks the action as coming from cream and asks
 * the shared decor controller to place the decorations.
 */
using UnityEngine;

public class Decor_f : MonoBehaviour
{
    GameObject BuntyClone;
    public GameObject Bunty;

	void Start ()
    {
        
    }
	void Update ()
    {
        if (gameObject.GetComponent<SpriteRenderer>().sprite != null && ProjectManager.activateCreamClick)
        {
            gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        }
        else { gameObject.GetComponent<PolygonCollider2D>().enabled = false; }

        if (Utility.isClicked_2D(GetComponent<PolygonCollider2D>()))
        {
            ProjectManager.isFromCream = true;
            ProjectManager.decorController.PlaceBuntiesOrg();
        }
    }
}
