using UnityEngine;

/// <summary>
/// Shows the direction arrow, turned toward the signing ring, while GameUI reports that ring
/// off-screen, and hides it otherwise.
/// </summary>
public class PlayerFlighter : MonoBehaviour {

	public GameObject ringIndicateArrow;
	private GameUI gameLogic;

	void Start() {
		gameLogic = GameObject.Find("GameUIManager").transform.GetComponent<GameUI>();
	}

	void Update() {
		ringIndicateArrow.SetActive(gameLogic.showRingDirection);
		if(gameLogic.showRingDirection) {
			ringIndicateArrow.transform.LookAt(gameLogic.aktRingPos);
		}
	}
}
