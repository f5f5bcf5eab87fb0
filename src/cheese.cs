/*
 * Fires once when something enters its trigger: it plays the drop sound, stops the tween, fixes
 * the scale at one and starts the animator. deactivate hides the child named "cheese" and moves
 * the animator to state 1.
 */
using UnityEngine;

public class cheese : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        GetComponent<iTweenScaleHelper_telrara>().EndPoint = Vector3.one;
        GetComponent<iTween>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().enabled = true;
        GetComponent<iTween>().enabled = false;
    }
    public void deactivate()
    {
        gameObject.transform.Find("cheese").gameObject.GetComponent<Renderer>().enabled = false;
        GetComponent<Animator>().SetInteger("state", 1);
    }
}
