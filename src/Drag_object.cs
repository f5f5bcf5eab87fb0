/*
 * Lets the player drag an ingredient, which snaps back to its start point on release, with an
 * optional hint and particle shown only while it is held. Onclick spawns MyPrefeb under "Rotate"
 * and removes this object's Button. The static check and count are shared by every Drag_object, so
 * only one spawn happens until AnimationEnd sets check again, and the fourth spawn reveals
 * NextPacket. A collision plays the drop sound, enables PrefebAnimation and, if IceCream is set,
 * spawns it under "Rotate" and hides MyPrefeb.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Drag_object : MonoBehaviour
{
    public GameObject IceCream;
    GameObject IceCream_Clone;

    public GameObject HintObject;

    public GameObject Partical;

    Vector2 offset;

    public GameObject MyPrefeb;
    public GameObject NextPacket;
    public GameObject CurrentPacket;

    GameObject MyPrefebClone;
    public Animator PrefebAnimation;
    float x, y, z;
    public float moveAway = 1.5f;
    float distance = 10f;
    static bool check = true;

    static int count = 0;

    /// <summary>
    /// Recorded in Start so every release returns the object to where it began, not to where the
    /// last drag ended.
    /// </summary>
    Vector3 initialPos = Vector3.zero;

    void Start()
    {
        initialPos = gameObject.transform.position;
    }

    public void OnMouseDrag()
    {
        // The z of 10 is the depth in front of the camera that ScreenToWorldPoint uses for the
        // conversion.
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
        transform.position = new Vector2(worldPos.x + offset.x, worldPos.y + offset.y);
    }

    void OnMouseUp()
    {
        transform.position = initialPos;
        if(HintObject != null)
        {
            HintObject.SetActive(false);
        }

        if(Partical != null)
        {
            Partical.SetActive(false);
        }
    }

    public void OnMouseDown()
    {
        GameObject.Find("Indicator").GetComponent<SpriteRenderer>().enabled = false;

        // Example: an object at (1, 0), Utility.getPositionVector2() at (0.5, -1) and moveAway 1.5
        // give an offset of (0.5, 2.5), which OnMouseDrag adds to the converted mouse point every
        // frame.
        offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);
        if (HintObject != null)
        {
            HintObject.SetActive(true);
        }
        if (Partical != null)
        {
            Partical.SetActive(true);
        }
    }

    public void Onclick()
    {
        if(check)
        {
            ProjectManager.PlaySound(SoundName.btn_press);
            GameObject.Find("Indicator").GetComponent<SpriteRenderer>().enabled = true;

            MyPrefebClone = Instantiate(MyPrefeb, new Vector3(-2.5f, -0.3f, 0f), Quaternion.identity) as GameObject;
            MyPrefebClone.transform.SetParent(GameObject.Find("Rotate").transform);

            // Removing the Button means this item spawns its prefab only once.
            Destroy(GetComponent<Button>());

            count++;

            check = false;
        }

        // This runs on every call, even when check blocked the spawn; count is reset here right
        // after its fourth increment.
        if (count == 4)
        {
            NextPacket.SetActive(true);
            GameObject.Find("milk_s").GetComponent<SpriteRenderer>().enabled = false;
            check = true;
            count = 0;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);

        if (PrefebAnimation != null)
        {
            PrefebAnimation.GetComponent<Animator>().enabled = true;
        }

        if (IceCream != null)
        {
            IceCream_Clone = Instantiate(IceCream, new Vector3(0f, 2.66f, 0f), Quaternion.identity) as GameObject;
            IceCream_Clone.transform.SetParent(GameObject.Find("Rotate").transform);
            MyPrefeb.SetActive(false);
        }
    }

    public void AnimationEnd()
    {
        check = true;
        if (count == 4)
        {
            check = false;
        }
    }
}
