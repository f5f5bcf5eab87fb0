/*
 * Drives the baking step. Each of the three trigger colliders takes one piping-bag drop: it snaps
 * the bag to a fixed spot, plays the piping animation, and then hands the bag back to dragging.
 * After the third drop the oven door opens. Dropping the filled pan on the collision collider
 * saves the chosen shape and loads the matching decorate scene two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class collision_bake : MonoBehaviour
{
    public GameObject door_open;
    public GameObject door_close;
    public string msg;
    Collider2D bag_obj;

    /// <summary>
    /// Static, so all instances share the count; it reaches 3 only once the third separate collider
    /// has taken a bag, and it is reset so the step can run again.
    /// </summary>
    static int counter = 0;

    void OnCollisionEnter2D(Collision2D col)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        // Saves the chosen shape under "TelraraKey" before loadScene clears
        // pan_activate_telrara.msg.
        PlayerPrefs.SetString("TelraraKey", pan_activate_telrara.msg);
        col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        col.transform.Find(pan_activate_telrara.msg).gameObject.SetActive(true);
        gameObject.SetActive(false);
        Invoke("loadScene", 2f);
    }

    public void loadScene()
    {
        // The shape choice is cleared before the next scene loads, so it does not carry over.
        pan_activate_telrara.msg = string.Empty;
        if (Application.loadedLevelName.Contains("CupCake"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Decorate_cupCake");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Decorate_cookiee");
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        ProjectManager.PlaySound(SoundName.pipping_bag);
        transform.Find(pan_activate_telrara.msg).GetComponent<Animator>().enabled = true;
        col.GetComponent<Animator>().enabled = true;
        col.GetComponent<bag_script_telrara>().enabled = false;
        // Each named collider snaps the bag to its own fixed point above the tray.
        if (msg == "collider1") { col.transform.position = new Vector3(-.4415f, -.237f, 0f); }
        if (msg == "collider2") { col.transform.position = new Vector3(-1.4943f, 1.1207f, 0f); }
        if (msg == "collider3") { col.transform.position = new Vector3(-3.1924f, -.1698f, 0f); }
        // bag_anim and door_open_close use this stored collider later, after their delays.
        bag_obj = col;
        Invoke("bag_anim", 1.18f);
        // Turning off this collider lets each spot take only one drop.
        GetComponent<BoxCollider2D>().enabled = false;
        counter++;
        if (counter == 3)
        {
            counter = 0;
            Invoke("door_open_close", 2f);
        }
    }

    void door_open_close()
    {
        transform.parent.GetComponent<iTweenScaleHelper_telrara>().enabled = true;
        transform.parent.Find(pan_activate_telrara.msg).GetComponent<BoxCollider2D>().enabled = true;
        bag_obj.gameObject.SetActive(false);
        door_open.SetActive(true);
        door_close.SetActive(false);
    }

    void bag_anim()
    {
        ProjectManager.StopSound(SoundName.pipping_bag);
        bag_obj.GetComponent<Animator>().enabled = false;
        bag_obj.GetComponent<bag_script_telrara>().enabled = true;
    }
}
