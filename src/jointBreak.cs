/*
 * On joint break, unparents all children, then destroys the bullet object.
 */
using UnityEngine;

public class jointBreak : MonoBehaviour {
	
	public GameObject bullet;
	
    void OnJointBreak(float breakForce) {
        Debug.Log("Joint Broke!, force: " + breakForce);
		
		transform.DetachChildren();
		
		Destroy(bullet);
	}
}
