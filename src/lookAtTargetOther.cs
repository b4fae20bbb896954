/*
 * While slow motion is on, each frame sets this object's local z angle to the bullet manager's
 * split angle minus 90 and logs that angle.
 */
using UnityEngine;

public class lookAtTargetOther : MonoBehaviour {
	
	private bulletManager bManager;
	
	// Use this for initialization
	void Start () {
		// This lookup runs once; if the object has no bulletManager, bManager stays null and
		// Update does nothing.
		bManager = GameObject.Find ("gameController").GetComponent<bulletManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (bManager != null) {
			if(bManager.sloMoOn)
			{
				print("current split angle = " + bManager.splitBulletAngle);
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, bManager.splitBulletAngle -90);
			}
		}
	}
}
