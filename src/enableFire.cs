/*
 * Two calls bracket a shot. safetyCatchOff starts bullet time unless already fired and finds the
 * latest bullet by name. safetyCatchOn optionally unparents that bullet, marks the shot fired and
 * stops bullet time.
 */
using UnityEngine;
using UnityEngine.UI;

public class enableFire : MonoBehaviour {
	
	GameObject bullet;
	public bool breakFromParent;
	public bulletManager bManager;
	public bool fireBullet;
	public bool fired;
	
	public bulletTime bTime;
	
	public Transform bPath;

	public GameObject joystick01;
	public GameObject joystick02;
	
	[Header("Bullet Time Settings")]
	public float bulletTimeStart = 0.2f;
	public float bulletTimeLength = 0.2f;

	public void safetyCatchOff(string bulletChoice) {
		if (bManager.bulletsInChamber >= 0) {
			fired = false;
		}
		
		
		if(bManager.gunLoaded == true) {
			joystick01.SetActive(true);
			if(fired == false) {
					bTime.startBulletTime(bulletTimeStart, bulletTimeLength);
			}
			// The name counts back one from bulletsFired, so bulletsFired 3 looks up "bullet2".
			bullet = GameObject.Find("bullet" + (bManager.bulletsFired -1));
			
		}
	}

	public void safetyCatchOn(string bulletChoice) {
		if (breakFromParent && bullet != null) {
			bullet.transform.parent = null;
		}
		joystick01.SetActive(true);
		fired = true;
		bTime.stopBulletTime();

	}

}
