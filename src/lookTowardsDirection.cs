using UnityEngine;

public class lookTowardsDirection : MonoBehaviour {

	
	void LateUpdate() {
		// Needs a 3D Rigidbody; a zero velocity gives LookRotation nothing to look along, so a body
		// at rest keeps its rotation.
		if (GetComponent<Rigidbody>().velocity != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);
		}
	}
}
