/*
 * Holds the shared count of joints still to break, which starts at eight.
 */
using UnityEngine;

public class jointCount : MonoBehaviour {

    public int jointsToBreak = 8;
}
