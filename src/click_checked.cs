/*
 * A single press on this child stops the parent's tween and starts the parent's animator. The
 * child's own collider is then turned off, so later presses do nothing.
 */
using UnityEngine;

public class click_checked : MonoBehaviour
{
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
            transform.parent.GetComponent<iTween>().enabled = false;
            transform.parent.GetComponent<Animator>().enabled = true;
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
