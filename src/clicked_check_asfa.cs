/*
 * Responds to a press according to msg. "floor" sets the animator state to 2 and "sugar" turns the
 * animator on. "mixer" hides this child and disables its collider, then shows the parent and
 * enables the parent's collider, so the parent takes over the next interaction.
 */
using UnityEngine;

public class clicked_check_asfa : MonoBehaviour {

    public string msg;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.btn_press);
            if (msg == "floor")
            {
                GetComponent<Animator>().SetInteger("state", 2);
            }
            if (msg == "sugar")
            {
                GetComponent<Animator>().enabled = true;
            }
            if (msg == "mixer")
            {
                GetComponent<iTween>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<Renderer>().enabled = false;
                transform.parent.GetComponent<Renderer>().enabled = true;
                transform.parent.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

}
