/*
 * Freezes or resumes a button animator; freezing also hides the blocker object.
 */
using UnityEngine;

public class stopAnim : MonoBehaviour {
	public Animator buttonAnim;
	public GameObject bBlocker;
	public void StopAnim() {
		buttonAnim.speed = 0;
		bBlocker.SetActive(false);
	}
	public void PlayAnim() {
		buttonAnim.speed = 1;
	}
}
