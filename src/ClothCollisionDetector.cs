/*
 * Calls the method named message on targetObject through SendMessage when a 2D collision comes
 * from an object whose name matches detectCollisionWith's name, either exactly or as a substring.
 */
using UnityEngine;

public class ClothCollisionDetector : MonoBehaviour {

	public GameObject detectCollisionWith;
	public GameObject targetObject;

	public string message;

	GameObject collidedObject;

	public bool iShouldCheckExactString = true;

	void Start () {
	
	}


	void OnCollisionEnter2D(Collision2D col){
        if (iShouldCheckExactString) {
			if (col.gameObject.name == detectCollisionWith.name) {
				targetObject.SendMessage (message);
				collidedObject = col.gameObject;
			}
		}else{
			// Substring mode also matches instantiated copies, whose names carry Unity's "(Clone)"
			// suffix.
			if (col.gameObject.name.Contains (detectCollisionWith.name)) {
				targetObject.SendMessage (message);
				collidedObject = col.gameObject;
			}
		}	
	}
}
