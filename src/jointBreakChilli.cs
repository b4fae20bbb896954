/*
 * Logs the break force and sets chilliDead on the bandit Animator when this object's joint breaks.
 */
using UnityEngine;

public class jointBreakChilli : MonoBehaviour {
    public Animator banditAnim;


    private void OnJointBreak(float breakForce) {
        Debug.Log("Chilli Joint Broke!, force: " + breakForce);
        banditAnim.SetBool("chilliDead", true);
    }
}
