/*
 * An empty StateMachineBehaviour, so an animator state it is attached to gets no extra callbacks.
 */
using UnityEngine;

public class handSwipe : StateMachineBehaviour {
}
