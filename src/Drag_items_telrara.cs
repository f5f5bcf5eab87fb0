using UnityEngine;

public class Drag_items_telrara : MonoBehaviour
{
    bool check = false;
    public float moveAway = 1f;
    public GameObject hint;
    Vector3 initialPosition;
    Vector2 offset;
    public string msg;
    public static string msg_check;

    void Start()
    {
    }


    void Update()
    {
        // The press records the start point, publishes msg_check for place_item_telrara and shows
        // the hint.
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            check = true;
            initialPosition = transform.position;
            msg_check = msg;
            hint.SetActive(true);
            // With the default moveAway of 1, the item jumps 1 unit above the finger on the first
            // drag frame.
            offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, (gameObject.transform.position.y + moveAway) - Utility.getPositionVector2().y);
        }
        if (check)
        {

            transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
        }
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            check = false;
            // Release always returns the item; a correct drop deactivates it in place_item_telrara
            // instead.
            transform.position = initialPosition;
            hint.SetActive(false);
        }
    }
}
