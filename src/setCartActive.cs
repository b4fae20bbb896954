/*
 * Turns the cart object on whenever the animator enters this state.
 */
using UnityEngine;

public class setCartActive : StateMachineBehaviour {

 public GameObject cart;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        cart.SetActive(true);
    }


}
