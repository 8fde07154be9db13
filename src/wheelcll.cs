/*
 * Logs the tag and name of any collider tagged "wheel" that hits this object, and finds a
 * DamageManager at Start.
 */
using UnityEngine;

public class wheelcll : MonoBehaviour
{
	DamageManager damageManager;

	// Use this for initialization
	void Start ()
	{
		damageManager = (DamageManager)FindObjectOfType (typeof(DamageManager));
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.transform.tag == "wheel") {
			Debug.Log(collision.transform.tag+collision.transform.name);
		}

	}
}
