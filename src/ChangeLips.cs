/*
 * Swaps this object's SpriteRenderer between the assigned laugh and cry sprites; neither call
 * restores the sprite that was there before.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLips : MonoBehaviour
{
    public Sprite laugh;
    public Sprite cry;

    void Awake()
    {
    }

    public void Laugh()
    {
            gameObject.GetComponent<SpriteRenderer>().sprite = laugh;
    }

    public void Cry()
    {
            gameObject.GetComponent<SpriteRenderer>().sprite = cry;
    }
}
