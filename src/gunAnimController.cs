/*
 * Wraps the animator's shoots and reloads bools in public methods, one pair per bool; each bool
 * stays true until its False method clears it.
 */
using UnityEngine;

public class gunAnimController : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
	
	}

	public void shootGunAnim (){
		anim.SetBool ("shoots", true);
	}

	public void shootGunAnimFalse (){
		anim.SetBool ("shoots", false);
	}

	public void reloadGunAnim(){
		anim.SetBool ("reloads", true);
	}

	public void reloadGunAnimFalse(){
		anim.SetBool ("reloads", false);
	}
}
