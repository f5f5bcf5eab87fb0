/*
 * When the cutter's trigger is hit, plays the stamp sound, disables its own collider, starts its
 * animator and hides the object that hit it. Animation_complete swaps the full dough for the cut
 * shape, shows on_dou, hides the cutter's parent, and enables the tray collider and right hand
 * hint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class shape_make : MonoBehaviour
{
    public GameObject on_dou;
    public GameObject col_tray;
    public GameObject hand_right;
    public GameObject dou_off_full;
    public GameObject dou_shape;

    void OnTriggerEnter2D(Collider2D col)
    {
        ProjectManager.PlaySound(SoundName.stamp);
        // A disabled collider raises no trigger events, so another contact during the animation
        // cannot stamp twice.
        GetComponent<BoxCollider2D>().enabled = false;

        GetComponent<Animator>().enabled = true;

        col.gameObject.SetActive(false);    
    }

    void Animation_complete()
    {
        dou_off_full.SetActive(false);
        dou_shape.SetActive(true);
        on_dou.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
        col_tray.SetActive(true);
        hand_right.SetActive(true);

    }
}
