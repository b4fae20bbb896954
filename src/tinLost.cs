/*
 * When a collider tagged tin enters this trigger, sets lostTins on the gameController's
 * levelManager and ends the level with 0.
 */
using UnityEngine;

public class tinLost : MonoBehaviour {

	levelManager lManager;



	void Awake () {
		
		lManager = GameObject.Find("gameController").GetComponent<levelManager>();
	}
	
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "tin") 
		{
			lManager.lostTins = true;

			lManager.endLevel(0);
			
		}
		
	}
}
