using UnityEngine;

public class lookTowardsDirection : MonoBehaviour {

	
	void LateUpdate() {
		// Needs a 3D Rigidbody; a zero velocity gives LookRotation nothing to look along.
		transform.rotation = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);
	}
}
