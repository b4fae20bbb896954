using UnityEngine;

/// <summary>
/// Runs the cart's Animator at setCartSpeed, or at overideSpeed while speedOveride is on.
/// </summary>
public class cartSpeedControl : MonoBehaviour {

	public Animator cartAnim;
	public float setCartSpeed = 1f;
	public float overideSpeed = 1f;
	public bool speedOveride;

	void Awake () {
		if (cartAnim == null) {
			cartAnim = GetComponent<Animator>();
		}
	}

	void Update () {
		if (speedOveride) {
			cartAnim.speed = overideSpeed;
		} else {
			cartAnim.speed = setCartSpeed;
		}
	}
}
