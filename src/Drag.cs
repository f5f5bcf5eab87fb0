/*
 * Drags any object with this script by touch and always puts it back where the press began. The
 * msg string picks per-tool behaviour: hiding a hand hint, raising the draw order, resetting the
 * pose of the electric tool, and limiting how far each tool can move.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drag : MonoBehaviour
{
    bool check = false;
    public float moveAway = 10f;
    public GameObject hand_left;
    Vector3 initialPosition;
    Vector2 offset;
    public string msg;
    /// <summary>
    /// Static, so all Drag instances share it; it holds the msg of the last object pressed.
    /// </summary>
    public static string msg_check;

    void Start()
    {
    }


    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.btn_press);
            check = true;
            if (msg == "shaper") {
                hand_left.SetActive(false);
            }
            if (msg == "jug")
            {
                gameObject.GetComponent<Renderer>().sortingOrder = 8;
            }
            if (msg == "electric")
            {
                transform.rotation = Quaternion.identity;
                transform.localScale = Vector3.one;
                GetComponent<iTween>().enabled = false;
            }
            initialPosition = transform.position;
            msg_check = msg;
            // Adding moveAway keeps the object that far above the finger. For example, with the
            // object and the touch both at y=0 and moveAway=10, offset.y is 10, so the object is
            // drawn 10 units above the finger while dragged.
            offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, (gameObject.transform.position.y + moveAway) - Utility.getPositionVector2().y);
        }
        if (check)
        {

            if (msg == "mixer")
            {
                // Each named tool is clamped to its own box; for the mixer, x stays between -1.98
                // and 0.4 and y between 1.3 and 5.
                transform.position = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -1.98f, 0.4f), Mathf.Clamp(Utility.getPositionVector2().y + offset.y, 1.3f, 5f), transform.position.z);
            }
            else if (msg == "electric")
            {
                transform.position = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -1f, 0.8f), Mathf.Clamp(Utility.getPositionVector2().y + offset.y, 1.8f, 5f), transform.position.z);
            }
            else if (msg == "belan")
            {
                transform.position = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -2f, 0), Mathf.Clamp(Utility.getPositionVector2().y + offset.y, -2, 2), transform.position.z);
            }
            else
            {
                transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
            }
        }
        // Release only counts for a drag that began on this object, because check must be true.
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            check = false;
            if (msg == "electric")
            {
                // Puts back the smaller, tilted resting pose that the press cleared, before the
                // position is restored.
                transform.localScale = new Vector3(.8f, .8f, 1);
                transform.Rotate(0, 0, 316.7375f);

            }
            transform.position = initialPosition;
        }
    }
}
