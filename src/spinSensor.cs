using UnityEngine;

/// <summary>
/// Spins a 2D graphic one way or the other to follow changes in an object's rotation.
/// </summary>
public class spinSensor : MonoBehaviour {

	public Transform spinningObject;
	
	public Rigidbody2D spinGraphic;

	private Quaternion lastRot;
	
	void Start () {
		lastRot = spinningObject.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The turn about z since the last frame, in degrees from -180 to 180, so passing the 180
		// degree point or a quaternion's flipped sign doesn't turn it around.
		float turn = Mathf.DeltaAngle (lastRot.eulerAngles.z, spinningObject.eulerAngles.z);
		if (turn != 0) {
		
			if (turn >= 0) {
		
				print ("object is rotating CW");
				spinGraphic.AddTorque(25f);
			
				}
				
			}
			
				if (turn != 0) {
				
					if (turn <= 0) {
					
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
