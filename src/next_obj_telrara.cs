/*
 * Passes the turn to the next ingredient by enabling its collider, activating its target collider
 * and starting its scale animation. It can also reveal an object in the bowl.
 */
using UnityEngine;

public class next_obj_telrara : MonoBehaviour
{

    public GameObject next;
    public GameObject next_col;
    public GameObject show_obect;

    public void next_object()
    {
        next.GetComponent<BoxCollider2D>().enabled = true;
        next_col.SetActive(true);
        next.GetComponent<iTweenScaleHelper_telrara>().enabled = true;
    }

    public void show_object_in_bowl()
    {
        show_obect.SetActive(true);
    }
}
