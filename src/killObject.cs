/*
 * Destroys itself two seconds after Start, fading out meanwhile if trail is set; destroy() removes
 * it at once.
 */
using UnityEngine;

public class killObject : MonoBehaviour {
	
	public GameObject trail;
	
	public void destroy() {
		print("kill this bullet");
		Destroy(gameObject);
	}

	void Start() {
		
		if(trail != null) {
			LeanTween.alpha(gameObject, 0f, 2f);
		}
		
		
		Destroy(gameObject, 2f);
		
	}
}
