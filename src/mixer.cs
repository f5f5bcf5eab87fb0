/*
 * Counts collisions from a mixer tool and moves the mixing object through numbered stages. On
 * every eighth collision it shows the next numbered child and hides the one before it. After the
 * sixth stage, the hand mixer parks and hands off to the next object, while the electric mixer
 * parks and loads the shaper scene.
 */
using UnityEngine;

public class mixer : MonoBehaviour
{
    public GameObject mixing_obj;
    public GameObject layers;
    public string msg;
    /// <summary>
    /// i is the next stage child to show, and k counts collisions starting from 1.
    /// </summary>
    int i = 1;
    int k = 1;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (msg == "mixer")
        {
            ProjectManager.PlaySound(SoundName.mixer);
        }
        else
        {
            ProjectManager.PlaySound(SoundName.electric_grander);
        }
        // Stages advance at k = 8, 16, 24 and so on. For example, k=8 shows child "1"; k=16 shows
        // "2" and hides "1".
        if (k % 8 == 0)
        {
            mixing_obj.transform.Find(i.ToString()).gameObject.SetActive(true);
            layers.SetActive(false);
            if (i > 1)
            {
                mixing_obj.transform.Find((i - 1).ToString()).gameObject.SetActive(false);
            }
            i += 1;
        }
        k++;

        // i reaches 7 at the 48th collision, once stages 1 through 6 have been shown.
        if (i == 7)
        {
            if (msg == "mixer")
            {
                gameObject.GetComponent<next_obj_telrara>().next_object();
                transform.Find("mixer").gameObject.GetComponent<Renderer>().enabled = true;
                GetComponent<Renderer>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<Drag>().enabled = false;
                // Parks the hand mixer at a fixed point; turning off its collider and Drag ends
                // any further input.
                transform.position = new Vector3(-.58f, 1.98f, 0f);
            }
            if (msg == "electric mixer")
            {
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<Drag>().enabled = false;
                transform.position = new Vector3(-3.346f, -.55f, 0f);
                Invoke("next_scene", 1f);
            }
        }
    }
    void next_scene()
    {
        ProjectManager.complParticle.PlayParticle();
        Application.LoadLevel("shaper_dount_Telrara");
    }
}
