using UnityEngine;

public class audioacces : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

		camera.enabled = true;
		// Enables a listener only if this object already has one; none is added.
		if (gameObject.GetComponent<AudioListener> ()) {
			gameObject.GetComponent<AudioListener> ().enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
