/*
 * When the joint breaks, sets georgeDead on the bandit Animator, unparents banditTrigger and
 * destroys banditTriggerObject.
 */
using UnityEngine;

public class jointBreakEnd : MonoBehaviour {
    public Animator banditAnim;
    public Transform banditTrigger;
    public GameObject banditTriggerObject;

	void OnJointBreak(float breakForce)
    {
        print("bandit joint broke!");
        banditAnim.SetBool("georgeDead", true);
        banditTrigger.parent = null;
        Destroy(banditTriggerObject);
    }
}
