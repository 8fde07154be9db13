using UnityEngine;

public class ruler : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Zero is written back as 1, so the ruler then rests at 580.
		if (GlobalScripts.ruler_rot_Z == 0) {
			GlobalScripts.ruler_rot_Z = 1;
				}

		// Y drops 2 units for each unit above 1. For example, 51 gives 580 - 100 = 480.
		transform.localPosition = new Vector3 (transform.localPosition.x, 
		                                     580f - (GlobalScripts.ruler_rot_Z -1) * 2f, 
		                                      transform.localPosition.z
		                                      );
	}


}
