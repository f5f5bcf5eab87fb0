/*
 * When something enters its trigger, shows the on-tray version and hides itself. One second later
 * it plays the completion particle, saves msg under "TelraraKey" in PlayerPrefs, and loads the
 * frying scene, where fry_telrara reads the key back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place_in_tray_telrara : MonoBehaviour
{


    public string msg;
    public GameObject on_tray;

    void OnTriggerEnter2D(Collider2D col)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        on_tray.SetActive(true);
        gameObject.SetActive(false);
        Invoke("next_scene", 1f);
    }
    

    void next_scene()
    {
        ProjectManager.complParticle.PlayParticle();
        PlayerPrefs.SetString("TelraraKey", msg);
        Application.LoadLevel("Fry_donut_telrara");
    }
}
