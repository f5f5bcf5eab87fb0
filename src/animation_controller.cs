/*
 * Caches this object's Animator in Start; animation_stop disables it, freezing the animation
 * wherever it is.
 */
using UnityEngine;

public class animation_controller : MonoBehaviour
{
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();

    }
    public void animation_stop()
    {
        anim.enabled = false;
    }

}
