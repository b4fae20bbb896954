/*
 * Moves this object in its X–Y plane from joystick input while controlsActive is set. It uses
 * speed normally and bulletTimeMovementSpeed while bManager reports slow motion.
 */
using UnityEngine;

public class joystickControl : MonoBehaviour {
	
	public Joystick Joystick;
	
	public float speed = 7f;
	public bool controlsActive;

	private bulletManager bManager;

	public float bulletTimeMovementSpeed = 10f;
	
	void Awake() {
		bManager = GameObject.Find("gameController").GetComponent<bulletManager>();
	}
	
	void  Update() {
		if (controlsActive == true && bManager.sloMoOn == false) {
			Vector3 dir = new Vector3(Joystick.horizontal, Joystick.vertical, 0);
	
			// Example: full right stick at speed 7 and 60 fps moves about 0.117 units per frame.
			transform.position += dir * speed * Time.deltaTime;
		}
		
		if (bManager.sloMoOn == true && controlsActive == true) {
			Vector3 dirNew = new Vector3(Joystick.horizontal, Joystick.vertical, 0);
	
			transform.position += dirNew * bulletTimeMovementSpeed * Time.deltaTime;
		}
		
	}
}
