/*
 * Destroys its own GameObject when destroyThis is called, logging its name.
 */
using UnityEngine;

public class killBulletButton : MonoBehaviour {
	
	public void destroyThis() {
		
		if(gameObject != null) {
			Debug.Log("kill " + gameObject.name);
			Destroy(gameObject);
		}
	}
}
