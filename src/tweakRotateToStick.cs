using UnityEngine;

/// <summary>
/// Turns this object to face tweakRotate every frame.
/// </summary>
public class tweakRotateToStick : MonoBehaviour {

	public Transform tweakRotate;
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(tweakRotate);
	}
}
