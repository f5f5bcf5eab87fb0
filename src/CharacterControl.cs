/*
 * Walks the character in or out of the scene with iTween, and registers itself with
 * DoorCharacterDemandManager in Awake so other scripts can start the walks. Walking in plays a
 * looping walk sound, stops it and opens the door. Walking out waits for the full 3 s tween,
 * clears ProjectManager.isCheckOut and reloads the current level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CharacterControl : MonoBehaviour
{
    void Awake()
    {
        DoorCharacterDemandManager.characterController = this;
    }

    public void MoveCharacterIn()
    {
        StartCoroutine(CharacterInAnimation());
    }

    public void MoveCharacterOut()
    {
        StartCoroutine(CharacterOutAnimation());
    }
    
    IEnumerator CharacterInAnimation()
    {
        ProjectManager.PlaySound(SoundName.character_walk_in_or_out, true);
        iTween.MoveTo(gameObject,iTween.Hash ("time",1, "x", 0.82f, "easeType", iTween.EaseType.linear));
        // The 0.7 s wait is shorter than the 1 s tween, so the door starts opening while the
        // character is still arriving.
        yield return new WaitForSeconds(0.7f);
        ProjectManager.StopSound(SoundName.character_walk_in_or_out);
        DoorCharacterDemandManager.doorController.OpenDoor();
    }
    
    IEnumerator CharacterOutAnimation()
    {
        ProjectManager.PlaySound(SoundName.character_walk_in_or_out, false);
        iTween.MoveTo(gameObject, iTween.Hash("time", 3,"x", 5f,"easeType",iTween.EaseType.linear));
        yield return new WaitForSeconds(3);
        Debug.Log("SettingisCheckOut");
        ProjectManager.isCheckOut = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
