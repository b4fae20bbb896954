/*
 * Logs, on each physics step, that some collider stays inside this trigger.
 */
using UnityEngine;

public class tinScorer : MonoBehaviour {

	void OnTriggerStay(Collider other) {
	if (other != null) {
		print ("I'm touching something");
	
		} else {
		print ("nothing is touching me");
		}
	}
	
}
