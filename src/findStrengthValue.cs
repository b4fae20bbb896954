/*
 * Samples the Animator's base-layer loop progress as a 0–1 value, then freezes the Animator.
 */
using UnityEngine;

public class findStrengthValue : MonoBehaviour {

    public Animator Anim;
    

    public float findStrength()
    {

        AnimatorStateInfo stateInfo = Anim.GetCurrentAnimatorStateInfo(0);

        // Drops completed loops, so 2.3 becomes 0.3.
        float currentStrength = stateInfo.normalizedTime % 1;


        Anim.enabled = false;
        return currentStrength;
    }


}
