/*
 * Keeps this object at Landingpos's position and rotation every frame. Entering or leaving a
 * LandScene trigger raises the matching GlobalScripts landing flag, and nothing here lowers either
 * flag.
 */
using UnityEngine;

public class landdingfind : MonoBehaviour {
	
	public GameObject Landingpos;

	// Use this for initialization
	void Start () {
		GlobalScripts.altalixwater_Flag = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Landingpos != null){
			transform.position= Landingpos.transform.position;
			transform.rotation= Landingpos.transform.rotation;
		}
	}
	
	void OnTriggerEnter ( Collider other){
		if(other.gameObject.tag == "LandScene"){
			
			GlobalScripts.landdingfindFlag = true;
		}
	}
	
	
	
	void OnTriggerExit ( Collider other){
		if(other.gameObject.tag == "LandScene"){
			
			GlobalScripts.landdingfindFlagExit = true;
		}
	}
}
