/*
 * When a dragged item hits the slot whose msg matches Drag_items_telrara.msg_check, the item is
 * hidden and the slot's own sprite is shown and moved in. After five correct drops it loads scene
 * 2 after a one-second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class place_item_telrara : MonoBehaviour
{

    public string msg;
    public GameObject hint;

    /// <summary>
    /// Static and shared by all slots; starting at 1, it hits 6 after five matches and resets
    /// before loading.
    /// </summary>
    static int i = 1;
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (msg == Drag_items_telrara.msg_check)
        {
            hint.SetActive(false);
            coll.gameObject.SetActive(false);
            GetComponent<Renderer>().enabled = true;
            GetComponent<iTweenMoveHelper>().enabled = true;
            i++;
            if (i == 6)
            {
                i = 1;
                StartCoroutine(WaitAndLoad());
            }
        }
    }

    IEnumerator WaitAndLoad()
    {
        yield return new WaitForSeconds(1f);
        SceneLoader.LoadScene(2);
    }
}
