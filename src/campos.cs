using UnityEngine;

public class campos : MonoBehaviour
{

	public GameObject tarwater;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{   
	// Keeps the water at height 0 under this object, following only x and z.
	tarwater.transform.position=new Vector3(transform.position.x,0,transform.position.z);
	}
}
