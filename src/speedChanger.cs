/*
 * Trigger zone that slows a cart with the given tag while it is inside. It fires the signal
 * trigger on every assigned signal animator on both entry and exit, and skips signals left
 * unassigned.
 */
using UnityEngine;

public class speedChanger : MonoBehaviour {

	public cartSpeedControl csControl;
	public Animator signal1;
	public Animator signal2;
	public Animator signal3;
	public Animator signal4;
	public soundManager sManager;
	
	public string cartTag = "cart";


	void OnTriggerEnter(Collider other) {
	if (other.tag == cartTag) {
		// Entry forces the speed to 0.9 and turns the override on. Exit only resets the speed to
		// the cart's set speed, so speedOveride stays true.
		csControl.overideSpeed = 0.9f;
		csControl.speedOveride = true;
		
				if(signal1 != null)
					{ signal1.SetTrigger ("signal"); }
				
				if(signal2 != null)
					{ signal2.SetTrigger ("signal"); }
				
				if(signal3 != null)
					{ signal3.SetTrigger ("signal"); }
						
				if(signal4 != null)
					{ signal4.SetTrigger ("signal"); }
		
		}
	}

	void OnTriggerExit(Collider other) {
	if (other.tag == cartTag) {
	
		csControl.overideSpeed = csControl.setCartSpeed;
		
				if(signal1 != null)
					{ signal1.SetTrigger ("signal"); }
				
				if(signal2 != null)
					{ signal2.SetTrigger ("signal"); }
				
				if(signal3 != null)
					{ signal3.SetTrigger ("signal"); }
						
				if(signal4 != null)
					{ signal4.SetTrigger ("signal"); }
				
	
		}
	}
	
}
