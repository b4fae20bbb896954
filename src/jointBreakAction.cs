/*
 * When a joint on this object breaks, unparents the assigned tin can and dynamite, first pushing
 * the can along its local y axis with an impulse of canForce.
 */
using UnityEngine;

public class jointBreakAction : MonoBehaviour {
	public Rigidbody tincan;
	public float canForce;
	public Rigidbody dynamite;

	void OnJointBreak(float breakForce) {
		Debug.Log("Joint Broke!, force: " + breakForce);
		if(tincan != null){
			tincan.AddRelativeForce(0,canForce,0,ForceMode.Impulse);
			tincan.transform.parent = null;
		}
		if(dynamite != null){
			print ("testy");
			dynamite.transform.parent = null;
		}
	}
}
