/*
 * Any collider entering sets the static flag to 1 and any leaving sets it to 0.
 */
using UnityEngine;

public class groundtrigger : MonoBehaviour
{
	public static float triggered = 0;
	
	void OnTriggerEnter (Collider other)
	{
		triggered = 1;
	}
	
	void OnTriggerExit (Collider other)
	{
		triggered = 0;
	}
}
