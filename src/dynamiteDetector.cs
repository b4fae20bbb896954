/*
 * Adds one to dynamiteCounted each time an object named "dynamite" enters this trigger, then
 * checks the running total against dynamiteCount.
 */
using UnityEngine;

public class dynamiteDetector : MonoBehaviour {
	public int dynamiteCounted;
	public int dynamiteCount = 4;
	public Animator banditAnim;

	void OnTriggerEnter (Collider other){
		if (other.gameObject.name == "dynamite"){
			print ("bang!");
			dynamiteCounted = dynamiteCounted + 1;
		}
		if (dynamiteCounted == dynamiteCount) {
		}
	}
}
