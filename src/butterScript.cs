/*
 * When something enters its trigger, stops this ingredient's tween, locks its scale at one, turns
 * off its collider so it fires once, and starts its animator. butter_anim_on then plays the child
 * "butter" animation and, 0.8 s later, hides the butter and sets the animator state to 1.
 */
using UnityEngine;

public class butterScript : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        GetComponent<iTweenScaleHelper_telrara>().EndPoint = Vector3.one;
        GetComponent<iTween>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().enabled = true;
    }


    public void butter_anim_on()
    {
        gameObject.transform.Find("butter").gameObject.GetComponent<Animator>().enabled = true;
        Invoke("deactivate", 0.8f);
    }

    void deactivate()
    {
        GetComponent<Animator>().SetInteger("state", 1);
        gameObject.transform.Find("butter").gameObject.GetComponent<Renderer>().enabled = false;
    }
}
