/*
 * When the Player enters this trigger on the active ring (signing), marks the ring passed with
 * state 2 and hides the trigger. It then activates the next ring, lowers LevelTargetCount, and
 * tells GameUI through RingPassed unless this ring is the end.
 */
using UnityEngine;

public class RingCollision : MonoBehaviour {
	
	public GameObject ring;
	private GameObject gameControl;
	private GameUI gameLogic;
	
	void Start() {
		
		// Requires an object named GameUIManager carrying GameUI.
		gameControl = GameObject.Find("GameUIManager");
		gameLogic = gameControl.transform.GetComponent<GameUI>();
		
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.tag != "Player") return;
		RingData data = ring.transform.GetComponent<RingData>();
		RingSign sign = ring.transform.GetComponent<RingSign>();
		if(sign.signing) {
			sign.signing = false;
			sign.ringState = 2;
			this.gameObject.SetActive(false);
			if(data.nextRing != null) {
				RingSign nextSign = data.nextRing.transform.GetComponent<RingSign>();
				nextSign.ringState = 1;
				nextSign.signing = true;
			}
			GlobalScripts.LevelTargetCount--;
			if(!data.end) gameLogic.RingPassed();
		}
	}
}
