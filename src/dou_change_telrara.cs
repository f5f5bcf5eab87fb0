/*
 * Counts trigger entries in a static counter and, on even counts, steps through dou1 by showing
 * the next element and hiding the previous one. When i reaches 6 the stage ends: this collider and
 * col are turned off, the three tray colliders are enabled, and col_next and the left hand hint
 * are shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dou_change_telrara : MonoBehaviour
{


    public GameObject[] dou1;
    public GameObject hand_left;
    

    public GameObject col;
    public GameObject col_next;

    public GameObject tray_obj_1;
    public GameObject tray_obj_2;
    public GameObject tray_obj_3;

    float alpha_max = 0.8f;
    float alpha_min = 0.4f;
    int i = 1;
    static int counter1 = 0;

    void OnTriggerEnter2D(Collider2D col)
    {
        gameObject.GetComponent<iTween>().enabled = false;
        ProjectManager.PlaySound(SoundName.Drag_Drop);
        // Only every other entry advances. Starting from counter1 0 and i 1, entries at counter1
        // 0, 2, 4, 6 and 8 move i to 2, 3, 4, 5 and 6, so the ninth entry finishes, and dou1 needs
        // at least six elements.
        if ((counter1 <= 12) && ((counter1 % 2) == 0))
        {
            dou1[i].SetActive(true);
            dou1[i - 1].SetActive(false);
            i++;
        }
        if (i == 6)
        {
            counter1 = 0;
            GetComponent<BoxCollider2D>().enabled = false;
            // this.col is required because the parameter named col hides the field.
            this.col.SetActive(false);
            tray_obj_1.GetComponent<BoxCollider2D>().enabled = true;
            tray_obj_2.GetComponent<BoxCollider2D>().enabled = true;
            tray_obj_3.GetComponent<BoxCollider2D>().enabled = true;

           col_next.SetActive(true);
            hand_left.SetActive(true);

            return;
        }
        counter1++;
    }
}
