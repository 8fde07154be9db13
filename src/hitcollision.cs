using UnityEngine;

public class hitcollision : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnCollisionEnter (Collision collision)
	{
		// Touching any Scene-tagged object sets timebombflag; nothing here clears it.
		if (collision.transform.tag == "Scene") {
			GlobalScripts.timebombflag = true;
		}

	}
}
