/*
 * Drags a piping bag with the finger and snaps it back to its start point on release. With msg
 * "baking", the bag hides the hand hint, sits one unit higher than the finger, and shows a pressed
 * sprite on the shape child that pan_activate_telrara.msg names. It restores that child's sprite
 * and draw order when the finger lifts.
 */
using UnityEngine;

public class bag_script_telrara : MonoBehaviour {

    Vector2 offset;
    bool check = false;
    Vector3 initialPosition;
    Sprite initialSprite;
    public Sprite[] change_on_click;
    public string msg;
    public GameObject hand_hint;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            initialPosition=transform.position;
            check = true;
			// The default offset keeps the object's exact distance from the finger; the baking
			// branch below replaces it.
			offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,gameObject.transform.position.y-Utility.getPositionVector2().y);
            if (msg == "baking")
            {
                ProjectManager.PlaySound(SoundName.btn_press);
                hand_hint.SetActive(false);
				// The +1 places the bag one unit above the touch point, so the finger does not
				// cover it.
				offset = new Vector2(gameObject.transform.position.x -Utility.getPositionVector2().x, gameObject.transform.position.y-Utility.getPositionVector2().y+1f);
                // pan_activate_telrara.msg names the chosen shape child ("circle", "star" or
                // "heart"); that child must exist under the bag. Its order rises to 3 while
                // dragged and returns to 2 on release.
                transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sortingOrder = 3;
                // The sprite is saved before it is swapped, so the release branch can put it back.
                initialSprite = transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sprite;
                // The shape names map to array slots out of name order: circle uses 0, heart uses
                // 1 and star uses 2, so change_on_click needs at least three entries.
                if (pan_activate_telrara.msg == "circle") { transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sprite = change_on_click[0]; }
                if (pan_activate_telrara.msg == "star") { transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sprite = change_on_click[2]; }
                if (pan_activate_telrara.msg == "heart") { transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sprite = change_on_click[1]; }
            }
        }
        if (check)
        {
			transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
        }
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            check = false;
            // The bag always goes back to its start; collision_bake stops it by disabling this
            // script during the piping animation.
            transform.position = initialPosition;
            if (msg == "baking")
            {
                transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sprite = initialSprite;
                transform.Find(pan_activate_telrara.msg).GetComponent<SpriteRenderer>().sortingOrder = 2;
            }
        }
    }
}
