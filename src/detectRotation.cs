using UnityEngine;

/// <summary>
/// Logs the local rotation every frame.
/// </summary>
public class detectRotation : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("hello" + transform.localRotation);
	}
}
