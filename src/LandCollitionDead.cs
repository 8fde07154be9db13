/*
 * When this trigger meets a Land or landdingBox collider, zeroes player health, spawns Effect
 * here, calls fire.SetFailed and destroys player.
 */
using UnityEngine;

public class LandCollitionDead : MonoBehaviour {

    public GameObject player;
    public GameObject Effect;
	public fireContoller fire;
	
	private void OnTriggerEnter(Collider other) {
        if(other.collider.tag == "Land" || other.collider.tag == "landdingBox"){
			
			Dead();
        }
    }

	void Dead(){

        GlobalScripts.damage_player = 0f;

        Instantiate(Effect,gameObject.transform.position,gameObject.transform.rotation);
		fire.SetFailed();
		Destroy(player);
	}
	
	
}
