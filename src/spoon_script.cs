/*
 * Finishes the spoon's part: reset_spoon hides and disables the spoon and activates the next
 * object. add_flour plays the pour sound, shows the flour in the bowl and hides the flour on the
 * spoon.
 */
using UnityEngine;

public class spoon_script : MonoBehaviour
{

    public GameObject flour_in_bowl;
    public GameObject on_spoon_off;
    public GameObject next_obj;

    public void reset_spoon()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Renderer>().enabled = false;
        next_obj.SetActive(true);
    }

    public void add_flour()
    {
        ProjectManager.PlaySound(SoundName.flour_or_sugar);
        flour_in_bowl.SetActive(true);
        on_spoon_off.SetActive(false);
    }
}
