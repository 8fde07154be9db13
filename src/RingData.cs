/*
 * Per-ring links read by RingCollision: nextRing is activated after a pass, and end skips
 * RingPassed.
 */
using UnityEngine;

public class RingData : MonoBehaviour {
	
	public bool first;
	public bool end;
	public GameObject nextRing;
	
	void Start() {
		
	}
	
	void Update() {
		
	}
	
}
