/*
 * When its 2D collider is clicked and str is "button", starts the milkshake blending. It runs the
 * looping grinder sound, several animators, a random background and the iTweenMoveHelper on
 * "Rotate", and turns off its own collider and the hand hint. Eight seconds later,
 * MilkShakeCompleted stops the sound and closes the shake scene. It also points the hand indicator
 * at the checkout and enables clicks there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class btnScript_f : MonoBehaviour
{
    public GameObject hand_indicator;
    public Animator Animation;
    public Animator RotateAnim;

    public Animator FadeAnimation;
    public Animator CutterAnimation;

    public SpriteRenderer backgroundSpriteRenderer;
    public Sprite[] backgroundSprites;

    public string str;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

        if (Utility.isClicked_2D(GetComponent<BoxCollider2D>()) && str == "button")
        {
            ProjectManager.PlaySound(SoundName.gradder, true);
            Animation.GetComponent<Animator>().enabled = true;
            // The integer Random.Range excludes its upper bound, so with three sprites the index
            // is 0, 1 or 2.
            backgroundSpriteRenderer.sprite = backgroundSprites[Random.Range(0, backgroundSprites.Length)];
            FadeAnimation.GetComponent<Animator>().enabled = true;
            CutterAnimation.GetComponent<Animator>().enabled = true;
            GetComponent<BoxCollider2D>().enabled = false;
            hand_indicator.SetActive(false);
            GameObject.Find("Rotate").GetComponent<iTweenMoveHelper>().enabled = true;
            Invoke("MilkShakeCompleted", 8f);

        }
    }

    void MilkShakeCompleted()
    {
        ProjectManager.StopSound(SoundName.gradder);
        ProjectManager.shakeController.DeActivateShakeScene();
        Debug.Log("Scene Completed MilkShakeCompleted");
        ProjectManager.handIndicator.ShowHandIndicator(ProjectManager.doorCharacterDemandManager.Position(NameOfPosition.checkOut));
        ProjectManager.doorCharacterDemandManager.ActivateClick(NameOfPosition.checkOut);

        // Item 2 is the milkshake; close_box_telrara sets 1 for a donut.
        ProjectManager.itemIndex = 2;
        // This is set together with itemIndex, so the checkout step knows an item is waiting.
        ProjectManager.checkoutItemPos = true;
    }
}
