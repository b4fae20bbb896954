/*
 * Disables tsHit's target spot while a collider named cartbox is inside this trigger, and
 * re-enables it when that collider leaves.
 */
using UnityEngine;

public class gateAreaControl : MonoBehaviour {
	public targetSpotHit tsHit;

	void OnTriggerEnter (Collider other){
		if (other.name == "cartbox"){
			tsHit.disableTargetSpot ();
		}
	}

	void OnTriggerExit (Collider other){
		if (other.name == "cartbox"){
			tsHit.enableTargetSpot ();
		}
	}
}
