/*
 * When the Player leaves this trigger, clears GlobalScripts.weelOpenflag and both local flags.
 * Nothing in this class sets them back to true.
 */
using UnityEngine;

public class weelquickOpen: MonoBehaviour
{

	public bool weel_landing_anable_flag = true;

	public GameObject no_Landding_Message;
	public GameObject ussa;
	public Animation wheelAnimation;


	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerEnter (Collider other)
	{
	}

	public bool ff = true;

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GlobalScripts.weelOpenflag = false;
			weel_landing_anable_flag = false;
			ff = false;
		}
	}

}
