/*
 * Moves jamsuDo up and down on local Y in a timed cycle. It sinks toward -30 with its collider,
 * canon and waterSplash off, waits jamsuTime, rises toward 10 and turns them back on, then stays
 * up for UpTime before sinking again.
 */
using UnityEngine;

public class jamsuhamGo : MonoBehaviour
{
	public GameObject jamsuDo;
	public float jamsuTime = 5.0f;
	public float jamValue = -30.0f;
	public float realValue;
	public bool jamUp = false;
	public bool jamDown = false;
	public bool countTimeflag = false;
	public float UpTime = 5.0f;
	public bool countuptimefalg = false;
	public GameObject canon;
	public GameObject waterSplash;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (jamsuDo.gameObject != null) {
			if (jamDown) {
				jamsuDo.collider.enabled = false;
				canon.gameObject.SetActive (false);
				waterSplash.gameObject.SetActive (false);
				// Lerping by deltaTime closes a fraction of the gap each frame, so the check uses
				// -19 instead of waiting to reach -30.
				realValue = Mathf.Lerp (realValue, jamValue, Time.deltaTime);
				if (realValue < -19) {
					jamDown = false;
					countTimeflag = true;
					
				}
			}
			
			if (countTimeflag) {
				jamsuTime = jamsuTime - Time.deltaTime;
				if (jamsuTime < 0.0f) {
					jamsuTime = 5;
					jamUp = true;
					
					// The stay-up timer starts now, while the object is still rising.
					countuptimefalg = true;
					countTimeflag = false;
					
				}
				
			}
			
			if (jamUp) {
				
				realValue = Mathf.Lerp (realValue, 10, Time.deltaTime);
				
				if (realValue > -1) {
					jamsuDo.collider.enabled = true;
					canon.gameObject.SetActive (true);
					waterSplash.gameObject.SetActive (true);
					jamUp = false;
					countuptimefalg = true;
				}
			}
			
			if (countuptimefalg) {
				
				UpTime = UpTime - Time.deltaTime;
				
				if (UpTime < 0) {
					// Only the first wait uses the initial 5 seconds; every later wait lasts 20.
					UpTime = 20;
					jamDown = true;
					countuptimefalg = false;
				}
				
			}
			
			
			jamsuDo.gameObject.transform.localPosition = new Vector3 (jamsuDo.gameObject.transform.localPosition.x, realValue, jamsuDo.gameObject.transform.localPosition.z);
			
		}
		
		
		
		
	}
}
