/*
 * select_Telrara stores the shape name in the static msg, and Update polls it until it holds a
 * known shape. It then calls activate once, which starts the bag's move tween, shows the matching
 * child and clears check. The remaining public methods are separate steps: swapping the doors,
 * assigning baked sprites, tinting and resetting the nine pan images, unlocking the three bag
 * colliders and toggling the oven sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the donut shape chosen in select_Telrara inside the pan, then drives the pan's door, tint and
/// oven sound steps.
/// </summary>
public class pan_activate_telrara : MonoBehaviour
{

    /// <summary>
    /// Static, so the tint step is shared by all instances and keeps counting across scene loads
    /// until color_reset.
    /// </summary>
    static int color_step = 1;
    /// <summary>
    /// Static, so a new instance with a shape already stored activates on its very first Update.
    /// </summary>
    public static string msg;

    public Sprite[] bakedImages;

    public GameObject[] ImageInpan;

    public GameObject door_open;
    public GameObject door_close;
    public GameObject bag;
    public GameObject hand_hint;

   

    private bool check = true;

    public static void setactive(string item)
    {

        msg = item;
    }

    public void activate()
    {
        bag.GetComponent<iTweenMoveHelper_telrara>().enabled = true;
        gameObject.transform.Find(msg).gameObject.SetActive(true);
        check = false;

    }

    void Update()
    {
        if ((msg == "heart" || msg == "circle" || msg == "star") && check)
        {
            activate();
        }


    }

    public void door_close_open()
    {

        door_open.SetActive(true);
        door_close.SetActive(false);

    }
    public void door_open_close()
    {
        // Raising the sorting order to 2 before showing the closed door draws it above renderers
        // with a lower order in its layer.
        door_close.GetComponent<Renderer>().sortingOrder = 2;
        door_open.SetActive(false);
        door_close.SetActive(true);
    }


    public void sprite_change()
    {
        // ImageInpan needs nine entries and bakedImages three: indices 0-2 get bakedImages[2], 3-5
        // get bakedImages[0], and 6-8 get bakedImages[1].
        for (int i = 0; i < 9; i++)
        {
            if (i < 3)
            {
                ImageInpan[i].GetComponent<SpriteRenderer>().sprite = bakedImages[2];
            }
            if (i >= 3 && i < 6)
            {
                ImageInpan[i].GetComponent<SpriteRenderer>().sprite = bakedImages[0];
            }
            if (i >= 6)
            {
                ImageInpan[i].GetComponent<SpriteRenderer>().sprite = bakedImages[1];

            }


        }
    }


    public void animator_off()
    {
        // Stopping the Animator and iTween leaves the pan where its motion ended before the bag
        // colliders are unlocked.
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<iTween>().enabled = false;
        gameObject.transform.Find("collider1").GetComponent<BoxCollider2D>().enabled = true;
        gameObject.transform.Find("collider1").GetComponent<bag_script_telrara>().enabled = true;
        gameObject.transform.Find("collider2").GetComponent<BoxCollider2D>().enabled = true;
        gameObject.transform.Find("collider2").GetComponent<bag_script_telrara>().enabled = true;
        gameObject.transform.Find("collider3").GetComponent<BoxCollider2D>().enabled = true;
       gameObject.transform.Find("collider3").GetComponent<bag_script_telrara>().enabled = true;

        // The chosen shape's own collider is turned off, so only the three bag colliders respond.
        gameObject.transform.Find(msg).GetComponent<BoxCollider2D>().enabled = false;
        hand_hint.SetActive(true );

    }



    public void color_change()
    {



        for (int i = 0; i < 9; i++)
        {
            // Each call lowers blue by 30 for all nine images: step 1 gives (255, 235, 225), step
            // 2 gives blue 195, and so on.
            ImageInpan[i].GetComponent<SpriteRenderer>().color = new Color32(255, 235, (byte)(255 - (30 * color_step)), 255);
        }

        color_step++;
    }


    public void color_reset()
    {
        
         color_step = 1;
        for (int i = 0; i < 9; i++)
        {
            ImageInpan[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }

       
    }

    public void sound_of_oven()
    {
       
        ProjectManager.PlaySound(SoundName.clockticking);
    }

    public void sound_of_stop_oven()
    {
        ProjectManager.StopSound(SoundName.clockticking);
    }

}
