/*
 * Runs a mixing ingredient. Entering its trigger stops the tween and starts the animator. Public
 * methods turn sounds and the liquid layer on and off. scene_ended waits one second, plays the
 * completion particles, and loads the cookie or cupcake baking scene depending on msg.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class drag_collision_detection : MonoBehaviour
{
    public GameObject water_layer_on;
    public string msg;
    void OnTriggerEnter2D(Collider2D other)
    {
        GetComponent<iTween>().enabled = false;
        GetComponent<Animator>().enabled = true;
    }

    public void suck()
    {
        water_layer_on.SetActive(false);
    }

    public void water_layer()
    {
        // Sorting order 3 draws this object over the revealed water layer.
        gameObject.GetComponent<Renderer>().sortingOrder = 3;
        water_layer_on.SetActive(true);
    }

    public void scene_ended()
    {
        Invoke("next_level", 1f);
    }
    /// <summary>
    /// Any msg other than "cookie" leads to the cupcake baking scene.
    /// </summary>
    void next_level()
    {
        ProjectManager.complParticle.PlayParticle();
        if (msg == "cookie")
        {
            Application.LoadLevel("baking_Cookiees_telrara");
        }
        else
        {
            Application.LoadLevel("baking_CupCake_telrara");
        }
    }

    public void salt_baking_soda()
    {
        ProjectManager.PlaySound(SoundName.salt);
    }

    public void stop_salt_baking_soda()
    {
        ProjectManager.StopSound(SoundName.salt);
    }

    public void water()
    {
        ProjectManager.PlaySound(SoundName.water);
    }

    public void egg()
    {
        ProjectManager.PlaySound(SoundName.egg);
    }

    public void egg_stop()
    {
        ProjectManager.StopSound(SoundName.egg);
    }

    public void sucking_sound()
    {
        ProjectManager.PlaySound(SoundName.pipping_bag);
    }

    public void drop_anim()
    {
        water_layer_on.SetActive(true);
    }
}
