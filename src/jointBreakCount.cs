/*
 * Each joint break here decrements the shared jointCount and detaches this object's children. When
 * the count reaches exactly zero, it sets dive on sharkyAnimator.
 */
using UnityEngine;

public class jointBreakCount : MonoBehaviour {

    public jointCount jCount;
    public Animator sharkyAnimator;

    // Use this for initialization
    void Start () {
	
	}
	
    void OnJointBreak()
    {
        jCount.jointsToBreak--;
        transform.DetachChildren();
        if (jCount.jointsToBreak == 0)
        {
            print("all joints broken");
            sharkyAnimator.SetBool("dive", true);
        }
    }
}
