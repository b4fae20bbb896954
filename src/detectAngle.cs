/*
 * Copies this transform's world Z Euler angle into bManager.splitBulletAngle every frame.
 */
using UnityEngine;

public class detectAngle : MonoBehaviour {
	public bulletManager bManager;
	
	void Update() {
		bManager.splitBulletAngle = transform.rotation.eulerAngles.z;
	}
}
