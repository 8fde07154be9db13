using UnityEngine;

/// <summary>
/// Detaches from its parent at start and then moves forward at 30 units per second while above y =
/// 0.
/// </summary>
public class bombbulldet : MonoBehaviour {

	
	float AraPosY;
	// Use this for initialization
	void Start () {
		AraPosY = transform.position.y;
		transform.parent = null;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	if(transform.position.y > 0 ){
			
			AraPosY = Mathf.Lerp(AraPosY , 0, Time.deltaTime *  Random.Range(50,100) );
			transform.Translate(transform.forward * Time.deltaTime * 30, Space.World);
			
        }
	}
}
