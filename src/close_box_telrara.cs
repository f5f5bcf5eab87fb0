/*
 * Each tap on a box flap shows its closed version and hides the flap. A static counter shared by
 * every flap triggers the lid move and the completion particle on the second close. Four seconds
 * later, it loads the Shop scene with item 1 marked for checkout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class close_box_telrara : MonoBehaviour
{
    static int anim_check = 0;

    public GameObject close;
    public GameObject up;

	void Update ()
	{
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.flipflap);

            close.SetActive(true);
            gameObject.SetActive(false);
            anim_check++;
            if (anim_check == 2)
            {
                up.GetComponent<iTweenMoveHelper_telrara>().enabled = true;
                ProjectManager.complParticle.PlayParticle();
                Invoke("LoadAfter", 4f);
            }
        }
	}
    void LoadAfter()
    {
        // The counter is static, so it is reset here; otherwise it would carry over to the next
        // time the box appears.
        anim_check = 0;
        SceneManager.LoadScene("Shop");
        ProjectManager.itemIndex = 1;
        ProjectManager.isCheckOut = true;
    }
}
