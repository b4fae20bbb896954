/*
 * Sets the public canShot flag to true once this object's joint breaks.
 */
using UnityEngine;

public class jointBreakHand : MonoBehaviour {
    public bool canShot;

    void OnJointBreak()
    {
        canShot = true;
    }
}
