/*
 * Runs the flour step. floor_animation enables the spoon's collider and scale helper and makes the
 * flour pickable. When something enters the trigger, the spoon stops tweening and animates with
 * flour on it, this object turns off, and two seconds later the parent animator moves to state 3.
 */
using UnityEngine;

public class floor_scripit : MonoBehaviour
{
    public GameObject spoon_collider;

    public void floor_animation()
    {
        spoon_collider.GetComponent<Collider2D>().enabled = true;
        spoon_collider.GetComponent<iTweenScaleHelper_telrara>().enabled = true;
        // Turning off this object's own collider stops it from starting the step a second time.
        gameObject.GetComponent<Collider2D>().enabled = false;
        transform.Find("flour").GetComponent<PolygonCollider2D>().enabled = true;
    }

    public void floor_onSpoon()
    {
        spoon_collider.transform.Find("flour-in-spoone").gameObject.SetActive(true);
    }

    public void spoon_animation()
    {
        spoon_collider.GetComponent<Collider2D>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        spoon_collider.GetComponent<iTween>().enabled = false;
        spoon_collider.GetComponent<Animator>().enabled = true;
        spoon_collider.transform.Find("flour-in-spoone").gameObject.SetActive(true);
        // The parent's state change is delayed by two seconds, so it comes after the spoon's
        // animation.
        Invoke("destroy_object", 2f);
        gameObject.SetActive(false);
    }

    void destroy_object()
    {
        transform.parent.GetComponent<Animator>().SetInteger("state", 3);
    }
}
