using UnityEngine;

public class landsc : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GlobalScripts.ussflag = false;
	}


	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// Set when the Player enters; it is cleared only in Start.
			GlobalScripts.ussflag = true;
		}
	}
}
