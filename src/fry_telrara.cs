/*
 * Reads the saved shape in Start, falls back to circle for any other value, and shows that raw
 * shape under unfry. A tap on this button starts the tray, shape and oil animators, stops its own
 * scale pulse, and plays the fry particles and frying sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fry button; Start shows the raw donut for the shape saved in PlayerPrefs by place_in_tray_telrara.
/// </summary>
public class fry_telrara : MonoBehaviour
{
    public GameObject unfry;
    public GameObject tray_anim;
    public GameObject oil;

    /// <summary>
    /// Being static, the chosen shape is shared by all instances and outlives this one.
    /// </summary>
    static string item_on;

	// Use this for initialization
	void Start ()
	{
        ProjectManager.complParticle.PlayParticle();
        item_of_tray (PlayerPrefs.GetString("TelraraKey"));
    }

    public void item_of_tray(string item)
    {


        // Any other value, including a missing key, becomes circle, so Find always receives one of
        // the three shape names.
        if ((item == "star") || (item == "heart") || (item == "circle"))
        {
            item_on = item;
            un_fry_item();
        }
        else
        {
            item_on = "circle";
            un_fry_item();
        }
        
      
    }
    void un_fry_item()
    {
     
        // unfry needs a child named after each shape, or Find returns null and this line throws.
        unfry.transform.Find(item_on).gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update ()
	{
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.btn_press);
            tray_anim.GetComponent<Animator>().enabled = true;
            GetComponent<iTweenScaleHelper_telrara>().enabled = false;
            unfry.transform.Find(item_on).GetComponent<Animator>().enabled =true;
            oil.GetComponent<Animator>().enabled = true;
            transform.Find("fry_particles").GetComponent<ParticleSystem>().Play();
            ProjectManager.PlaySound(SoundName.fry_idle2);
        }
	}
}
