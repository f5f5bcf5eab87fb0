/*
 * One script serves four button roles, chosen by msg. "popup" opens the popup, "next" and "prev"
 * step a preview through circle, star and heart, and "select" sends the current shape name to
 * pan_activate_telrara. It then hides the shape panel and resets the index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class select_Telrara : MonoBehaviour
{


	
    public GameObject popup;
    /// <summary>
    /// Shared by every instance, so the next, previous and select buttons all see the same index: 0
    /// circle, 1 star, 2 heart.
    /// </summary>
    static int i = 0;
    public Sprite circle;
    public Sprite star;
    public Sprite heart;
    public GameObject shape_active;

    public GameObject image_change;
    public GameObject next;
    public GameObject pre;

	public string msg;

	// Use this for initialization
	void Start ()
	{
	
	}

    /// <summary>
    /// Each button updates its own image_change, so the preview object must be assigned on both the
    /// next and previous buttons.
    /// </summary>
    void image_show()
    {
        if (i == 1)
        {
            image_change.GetComponent<SpriteRenderer>().sprite = star;
        }
        if (i == 2)
        {
            image_change.GetComponent<SpriteRenderer>().sprite = heart;
        }
        if (i == 0)
        {
            image_change.GetComponent<SpriteRenderer>().sprite = circle;
        }
    }

    // Update is called once per frame
    void Update ()
	{
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(gameObject.GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.btn_press);
            // These are separate checks, but each button holds one role, so only one branch runs
            // per tap.
            if (msg == "popup")
            {
                ProjectManager.PlaySound(SoundName.popup_open);
                popup.SetActive(true);
                gameObject.SetActive(false);
            }

            if (msg == "next")
            {
                // From 0, a tap moves to 1 (star) and shows prev while next stays; a second tap
                // moves to 2 (heart) and hides next, since nothing follows.
                if (i < 2)
                {
                    i++;
                    image_show();
                    if (i == 2)
                    {
                        gameObject.SetActive(false);
                        pre.SetActive(true);
                    }
                    if (i == 1)
                    {
                        gameObject.SetActive(true);
                        pre.SetActive(true);
                    }
                }
            }

            if (msg == "prev")
            {
                // This mirrors next: from 2 a tap moves to 1 and shows next, and from 1 to 0 it
                // hides this prev button.
                if (i  > 0)
                {
                    i--;
                    image_show();
                    if (i == 0)
                    {
                        next.SetActive(true);
                        gameObject.SetActive(false); 
                    }
                    if (i == 1)
                    {
                        next.SetActive(true);
                        gameObject.SetActive(true);
                    }
                }
            }

            if (msg == "select")
            {
                
                // Passes the shape name to pan_activate_telrara; its Update reacts on the next frame.
                if (i == 1)
                {
                    pan_activate_telrara.setactive("star");
                }
                if (i == 2)
                {
                    pan_activate_telrara.setactive("heart");
                }
                if (i == 0)
                {
                    pan_activate_telrara.setactive("circle");
                }
                shape_active.SetActive(false);
                // Resetting the static index makes the picker start on circle next time for every
                // button.
                i = 0;
            }

        }

    }

    
}
