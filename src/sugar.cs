/*
 * Runs the sugar step. spoon_on lets the spoon be dragged and makes the sugar pickable. When
 * something enters the trigger, the spoon stops tweening and plays its animation. Two seconds
 * later the parent animator goes to state 1 and the spoon is locked again.
 */
using UnityEngine;

public class sugar : MonoBehaviour
{
    public GameObject spoon_collider;
    public GameObject cheez_colider;

    public void spoon_on()
    {
        spoon_collider.GetComponent<Drag>().enabled = true;
        spoon_collider.GetComponent<BoxCollider2D>().enabled = true;
        spoon_collider.GetComponent<iTweenScaleHelper_telrara>().enabled = true;
        // Hides the cheese target, so the spoon can only be dropped on sugar during this step.
        cheez_colider.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        transform.Find("sugar").GetComponent<PolygonCollider2D>().enabled = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        spoon_collider.GetComponent<iTween>().enabled = false;
        spoon_collider.GetComponent<Animator>().enabled = true;
        // The two-second delay gives the spoon animation time to play before reset locks the
        // spoon.
        Invoke("reset", 2f);
    }

    public void reset()
    {
        transform.parent.GetComponent<Animator>().SetInteger("state", 1);
        spoon_collider.GetComponent<BoxCollider2D>().enabled = false;
        spoon_collider.GetComponent<Drag>().enabled = false;

    }
}
