/*
 * When something enters its trigger, locks this dragged object at a fixed point, disables its Drag
 * and iTween, and enables the start object's collider and scale pulse, with drop and start sounds.
 * particle_off stops the frying sound and hides the particle; loadScene opens Decorate_dount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class collision_detection : MonoBehaviour
{

    public GameObject start;
    public GameObject particle;
   
    void OnTriggerEnter2D(Collider2D col)
    {
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        GetComponent<Drag>().enabled = false;
        GetComponent<iTween>().enabled = false;
        start.GetComponent<BoxCollider2D>().enabled = true;
        start.GetComponent<iTweenScaleHelper_telrara>().enabled = true;
        // The fixed position makes the object rest in the same spot however it was dropped.
        transform.position = new Vector3(-0.05f, 0.32f , 0f);
        ProjectManager.PlaySound(SoundName.start);
    }

    public void particle_off()
    {
        ProjectManager.StopSound(SoundName.fry_idle2);
        particle.SetActive(false);
    }
    public void loadScene()
    {
        SceneManager.LoadScene("Decorate_dount");
    }

   

}
