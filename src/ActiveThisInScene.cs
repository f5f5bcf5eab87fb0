/*
 * Registers itself with ProjectManager on Start, then hides its own GameObject on any frame where
 * the active scene's name lacks "Main Menu"; activating it instead asks the "Check Links" object
 * to run CheckNow.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class ActiveThisInScene : MonoBehaviour
{
    void Start()
    {
        ProjectManager.activeInScene = this;
    }

    public void ActivateThisObject(bool value)
    {
        if (value == false)
        {
            gameObject.SetActive(false);
        }
        else
        {
            GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
        }
    }

    void Update()
    {
        if(!SceneManager.GetActiveScene().name.Contains("Main Menu"))
        {
            ActivateThisObject(false);
        }
    }
}
