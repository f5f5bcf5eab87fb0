/*
 * Lets a touch drag this object by its Collider2D, optionally raised by moveAway, and reports a
 * hit when its bounds meet a target collider. Update handles touch begin, move and end in turn
 * within one frame. The detected flag marks an active drag and isColide remembers a hit. Optional
 * particles and sound run while the object is held. On release the object snaps back to its start
 * position, jumps to mouseUpPos, or stays where it was dropped.
 */
using UnityEngine;

public class bottleDraging : MonoBehaviour {

	public float moveAway = 0;
	public bool detected;
	public bool dontMoveToInitialPos;
	public bool moveToMyPosition;
	Vector3 initialPosition;
	Vector2 offset;
	public bool dontDetectCollision;
	public GameObject detectCollisionWithThisObject;
	public string messageNameOnCollision;

	public ParticleSystem particle;
	public AudioSource particleSound;



	// Use this for initialization
	void Start () {
		initialPosition = transform.position;

	}

	// Update is called once per frame
	void Update () {
		if (Utility.isTouched ()) {

			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {
				// The object grabs only if it is the collider Physics2D reports at the touch
				// point.
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (Utility.getPositionVector2 ())) {


					// moveAway lifts the object on grab: at y 2 touched at 1.8 with moveAway 0.5,
					// offset.y is 0.7, so it moves to 2.5.
					offset = new Vector2 (this.gameObject.transform.position.x - Utility.getPositionVector2().x,
					                      this.gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);
					detected = true;

					SendMessageOnDown ();

					
					if(particle!=null)
					{
						particle.Play();
						if(particleSound!=null)
						{
							particleSound.Play();
						}
					}
				}

			}

			if (detected) {
				this.gameObject.transform.position = new Vector3 (Utility.getPositionVector2().x + offset.x,
				                                                  Utility.getPositionVector2().y + offset.y,
				                                                  transform.position.z);

				if (!dontDetectCollision)
				{
					if(detectCollisionWithThisObject.GetComponent<Collider2D>().bounds.Intersects(this.gameObject.GetComponent<Collider2D>().bounds))
					{
						// Clearing detected ends the drag at once, so the release block below
						// skips this touch.
						detected=false;

						isColide=true;

						detectCollisionWithThisObject.SendMessage(messageNameOnCollision);
					}
				}
				
			}

			if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
					if (detected) {
						SendMessageOnUp();

						if(particle!=null)
						{
							particle.Stop();
							if(particleSound!=null)
							{
								particleSound.Stop();
							}
						}

						if (isColide) {
							// With both flags off the object stays where it was dropped; with
							// moveToMyPosition on it ends at mouseUpPos either way.
							if (!dontMoveToInitialPos) {
								this.gameObject.transform.position = initialPosition;
							}
						if(moveToMyPosition)
						{
							SetThisPosition();
						}


							detected = false;

							isColide=false;
						} else {
							if (!dontMoveToInitialPos) {
								this.gameObject.transform.position = initialPosition;
							}
						if(moveToMyPosition)
						{
							SetThisPosition();
						
						}
							detected = false;

						}
					}

			}
		}
	}

	void SendMessageOnUp()
	{
		if(SendMessageOnMouseUp)
		{
			targetMouseUpDown.SendMessage(messageNameUp);
		}
	}
	
	void SendMessageOnDown()
	{
		if(SendMessageOnMouseDown)
		{
			targetMouseUpDown.SendMessage(messageNameDown);
		}
	}
	

	void SetThisPosition()
	{
		this.gameObject.transform.position = mouseUpPos;
	}





	public bool isColide =false;
	public bool SendMessageOnMouseUp ;
	public bool SendMessageOnMouseDown;
	public GameObject targetMouseUpDown;
	public string messageNameUp;
	public string messageNameDown;
	public Vector3 mouseUpPos;
}
