using UnityEngine;

public class SkyDompos : MonoBehaviour
{
	public Transform Cmapos;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copies position only, not rotation, and does nothing while Cmapos is unset.
		if (Cmapos != null) {
			transform.position = Cmapos.position; 
		}
	}
}
