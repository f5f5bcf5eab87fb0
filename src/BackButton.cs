/*
 * While this component is enabled, the assigned back button and the scene objects named "chosni
 * icon" and "toys basket" stop responding to taps, and disabling it turns them back on, so the two
 * handlers must stay mirrored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    public GameObject backButton;

    void OnEnable()
    {
        Debug.Log("Inside OnEnable");
        backButton.GetComponent<tk2dButton>().enabled = false;
        // The collider goes off along with the tk2dButton, so the back button is neither active
        // nor hit by touches.
        backButton.GetComponent<BoxCollider>().enabled = false;
        // GameObject.Find only finds active objects by name, so this throws if either object is
        // inactive or renamed.
        GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = false;
    }

    void OnDisable()
    {
        Debug.Log("Inside OnEnable");
        backButton.GetComponent<tk2dButton>().enabled = true;
        backButton.GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = true;
    }

    void Update()
    {

    }
}
