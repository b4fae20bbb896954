/*
 * Plays the octopus hurt sound on every collision that enters this object's collider.
 */
using UnityEngine;

public class hurtSound : MonoBehaviour {
	public soundManager sManager;

	void OnCollisionEnter (Collision other){
		print ("something hit tentacle");
		sManager.octopusHurt ();
	}
}
