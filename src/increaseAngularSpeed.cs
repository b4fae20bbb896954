using UnityEngine;

public class increaseAngularSpeed : MonoBehaviour {
	
	
	// Use this for initialization
	void Awake () {
		// Raises the spin limit to 50 so fast spins are not cut off at the physics default.
		GetComponent<Rigidbody>().maxAngularVelocity = 50f;
	}
	

}
