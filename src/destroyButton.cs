/*
 * Hides or shows buttonPrefab by switching its Renderer, leaving the GameObject active.
 */
using UnityEngine;

public class destroyButton : MonoBehaviour {
public Transform buttonPrefab;
	
	public void hideButton() {
		buttonPrefab.GetComponent<Renderer>().enabled = false;
	}
	
	public void showButton() {
		buttonPrefab.GetComponent<Renderer>().enabled = true;
		
	}


}
