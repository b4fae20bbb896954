using UnityEngine;

/// <summary>
/// Turns the octopus's animation cues, passed on by octoLookR, into its Animator triggers; the bite
/// also plays its sound.
/// </summary>
public class animationCues : MonoBehaviour {

	public Animator octoAnim;
	public soundManager sManager;

	public void octoLookRight () {
		octoAnim.SetTrigger("lookRight");
	}

	public void octoLookBehind () {
		octoAnim.SetTrigger("lookBehind");
	}

	public void octoEat1 () {
		octoAnim.SetTrigger("eat");
		sManager.sharkBite();
	}

	public void octoStart () {
		octoAnim.SetTrigger("start");
	}
}
