/*
 * Sets GlobalScripts.landingBoxFlag while a Player-tagged body touches this collider and clears it
 * when contact ends; GameUI reads it for the weapon buttons.
 */
using UnityEngine;

public class LandBox : MonoBehaviour {

    public GameObject player;
	
	
	private void OnCollisionEnter(Collision collision) {
        if(collision.gameObject.tag == "Player"){
		
			GlobalScripts.landingBoxFlag = true;
        }
    }
	
	private void OnCollisionExit(Collision collision) {
        if(collision.gameObject.tag == "Player"){
		
			GlobalScripts.landingBoxFlag = false;
        }
    }
	

}
