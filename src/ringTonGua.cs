/*
 * When the Player enters, sets ringTonguaFlag on the OtherScripts found at Start and then
 * deactivates itself.
 */
using UnityEngine;

public class ringTonGua : MonoBehaviour
{
	OtherScripts otherScripts;

	// Use this for initialization
	void Start ()
	{

		otherScripts = (OtherScripts)FindObjectOfType (typeof(OtherScripts));
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			otherScripts.ringTonguaFlag = true;
			gameObject.SetActive (false);
		}

	}

}
