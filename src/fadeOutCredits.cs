/*
 * Starts the fade-out by setting the animator's fadeOut bool to true.
 */
using UnityEngine;

public class fadeOutCredits : MonoBehaviour {
	public Animator fadeAnim;

	public void fadeOutNow(){
		fadeAnim.SetBool ("fadeOut", true);
	}
}
