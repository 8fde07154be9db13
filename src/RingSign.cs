/*
 * Blinks a ring's indicator while the ring is active and tells GameUI each frame to show the
 * direction arrow when the ring is off screen. When signing turns false, Update zeroes the alpha
 * and destroys this object.
 */
using UnityEngine;

public class RingSign : MonoBehaviour {
	
	public GameObject indicator;
	public GameObject ring;

	public float colorDumping = 2f;
	
	public bool signing = false;
	[HideInInspector]
	public int ringState;
	
	private bool signEnabled = false;
	
	private GameUI gameLogic;
	
	void Start() {
		
		if(indicator != null) {
			Color c = indicator.renderer.material.color;
			c.a = 0;
			indicator.renderer.material.color = c;
		}
		
		gameLogic = GameObject.Find("GameUIManager").transform.GetComponent<GameUI>();
		
	}
	
	void Update() {
		
		if(signEnabled) {
			if(indicator != null) {
				Color c = indicator.renderer.material.color;
				// With colorDumping 2, alpha rises from 0 to 1 in 0.5 seconds and falls back in
				// the next 0.5.
				c.a = Mathf.PingPong(Time.time * colorDumping, 1);
				indicator.renderer.material.color = c;
			}
			
			if(ring != null) {
				gameLogic.ShowRingDir(transform, !ring.renderer.isVisible);
			}
		}
		
		if(signing != signEnabled) {
			signEnabled = signing;
			if(!signEnabled) {
				if(indicator != null) {
					Color c = indicator.renderer.material.color;
					c.a = 0;
					indicator.renderer.material.color = c;
				}
				Destroy(this.gameObject);
			}
		}
		
	}
	
}
