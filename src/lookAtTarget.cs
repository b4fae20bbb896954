using UnityEngine;

public class lookAtTarget : MonoBehaviour {

	private bulletManager bManager;

	// Use this for initialization
	void Start () {
		// Start has to find an object named "gameController" that carries a bulletManager.
		bManager = GameObject.Find ("gameController").GetComponent<bulletManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (bManager != null) {
			// The +90 lines this object's rest pose up with the split bullet angle; only z
			// changes.
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, bManager.splitBulletAngle + 90);
		}
	}
}
