/*
 * Each frame turns the pointer toward the stick, then keeps only the z and w rotation components.
 */
using UnityEngine;

public class lookAtStick : MonoBehaviour {

	public Transform theStick;
	public Transform thePointer;

	// Update is called once per frame
	void Update () {
		Quaternion rot = Quaternion.LookRotation(theStick.position - thePointer.position, -Vector3.forward);
		rot.x = 0;
		rot.y = 0;
		thePointer.rotation = rot;
	}
}
