using UnityEngine;

/// <summary>
/// Spins a 2D graphic one way or the other to follow changes in an object's rotation.
/// </summary>
public class spinSensor : MonoBehaviour {

	public Transform spinningObject;
	
	public Rigidbody2D spinGraphic;

	private Quaternion lastRot;
	
	// Update is called once per frame
	void Update () {
	
		// This compares the quaternion z parts, not an angle in degrees.
		if (spinningObject.rotation.z != lastRot.z) {
		
			if (spinningObject.rotation.z - lastRot.z >= 0) {
		
				print ("object is rotating CW");
				spinGraphic.AddTorque(25f);
			
				}
				
			}
			
				if (spinningObject.rotation.z != lastRot.z) {
				
					if (spinningObject.rotation.z - lastRot.z <= 0) {
					
						print ("object is rotating ACW");
						// Only a changed value can reach here, so a difference of exactly zero
						// never pushes both ways in one frame.
						spinGraphic.AddTorque(-25f);
					
						}
				
				}
				
		// Stored after the checks, so the next frame compares against this frame's rotation.
		lastRot = spinningObject.rotation;
	}
}
