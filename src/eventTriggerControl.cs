/*
 * Keeps eTrigger disabled from Start until enableEventTriggers switches it on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class eventTriggerControl : MonoBehaviour {
public EventTrigger eTrigger;
	public void enableEventTriggers() {
		
		eTrigger.enabled = true;
	}
	void Start () {
		
		eTrigger.enabled = false;
	}
	

}
