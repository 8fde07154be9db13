/*
 * Steps a panel through nine 40-degree turns about Z, each with a small offset from its starting
 * position, and starts loading the "AllLevels" scene about one second after Start. Update runs
 * both timers from Time.deltaTime, and rotateRing applies the pose for the current rotatePosition.
 */
using UnityEngine;

public class LoadingSpinner : MonoBehaviour
{
	private AsyncOperation loadOperation;
	private float startTime;
	private int rotatePosition;

	private float speed = 0.05f;
	float rotateTime = 1.0f;

	public Transform spinPannel;
	/// <summary>
	/// Captured once in Start, so each pose offset is measured from the original spot and does not
	/// build up.
	/// </summary>
	private Vector3 spinPanelPosition;

	private float progress;
	private float bumTime;
	private bool Isload;

	// Use this for initialization
	void Start ()
	{
		spinPanelPosition = spinPannel.position;
		rotatePosition = 0;
		startTime = Time.time;
		bumTime = Time.time;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// speed is a 0.05-second step timer that is reset rather than topped up, so at most one
		// step happens per frame.
		speed -= Time.deltaTime;
		rotateTime -= Time.deltaTime;
		if (speed < 0) {
			rotatePosition = rotatePosition + 1;
			rotateRing ();
			speed = 0.05f;
		}

		// Isload stops the async load from being requested again on later frames once rotateTime
		// has passed zero.
		if (rotateTime <= 0.0f && !Isload) {
			Isload = true;
			Application.LoadLevelAsync ("AllLevels");
		}
	}

	public void rotateRing ()
	{
		// Update increments before calling this, so 9 wraps to 0 here; nine 40-degree steps make a
		// full turn, with step 8 at 320 degrees followed by 0.
		if (rotatePosition == 9) {
			rotatePosition = 0;
		}
		if (rotatePosition == 0) {

			spinPannel.rotation = Quaternion.Euler (0, 0, 0);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.012f, spinPanelPosition.y, spinPanelPosition.z);
		}
		if (rotatePosition == 1) {

			spinPannel.rotation = Quaternion.Euler (0, 0, 40);

			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.011f, spinPanelPosition.y, spinPanelPosition.z);
		}
		if (rotatePosition == 2) {

			spinPannel.rotation = Quaternion.Euler (0, 0, 80);

			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.012f, spinPanelPosition.y, spinPanelPosition.z);
		}
		if (rotatePosition == 3) {
			spinPannel.rotation = Quaternion.Euler (0, 0, 120);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.01f, spinPanelPosition.y, spinPanelPosition.z);
		}
		if (rotatePosition == 4) {
			spinPannel.rotation = Quaternion.Euler (0, 0, 160);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.008f, spinPanelPosition.y, spinPanelPosition.z);
			
		}
		if (rotatePosition == 5) {
			spinPannel.rotation = Quaternion.Euler (0, 0, 200);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.004f, spinPanelPosition.y, spinPanelPosition.z);
		}
		
		if (rotatePosition == 6) {
			
			spinPannel.rotation = Quaternion.Euler (0, 0, 240);
			// From step 6 on, the panel also drops 0.005 on Y.
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.005f, spinPanelPosition.y - 0.005f, spinPanelPosition.z);
		}
		
		if (rotatePosition == 7) {
			
			spinPannel.rotation = Quaternion.Euler (0, 0, 280);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.008f, spinPanelPosition.y - 0.005f, spinPanelPosition.z);
		}
		if (rotatePosition == 8) {
			
			spinPannel.rotation = Quaternion.Euler (0, 0, 320);
			spinPannel.position = new Vector3 (spinPanelPosition.x + 0.011f, spinPanelPosition.y - 0.005f, spinPanelPosition.z);
		}
	}

}
