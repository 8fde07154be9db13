using UnityEngine;

public class startlandHit : MonoBehaviour
{
	public string[] Tag;
	public ParticleSystem patcl;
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
	bool tagMatched = false;
		
		
		// Tags must match exactly; an empty array never fires.
		for (int i = 0; i<Tag.Length; i++) {
			if (collision.gameObject.tag == Tag [i]) {
				tagMatched = true;
			}
		}

		if (tagMatched) {
			// Advances the particles one second in a single call.
			patcl.Simulate (1);
		}

	}
}
