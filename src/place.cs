using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class place : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
