using UnityEngine;

public class island : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Raises island_flag when a DeadCollider object enters. Nothing here clears it, and StartLevel
	/// resets it.
	/// </summary>
	void OnTriggerEnter( Collider other){
		if(other.gameObject.tag =="DeadCollider"){
			GlobalScripts.island_flag = true;
		}
	}
}
