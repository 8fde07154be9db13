using UnityEngine;

/// <summary>
/// Ends the mission as lost when the player crashes.
/// </summary>
public class fireContoller : MonoBehaviour {

	public void SetFailed() {
		GameObject.Find("GameUIManager").transform.GetComponent<GameUI>().GameOver();
	}
}
