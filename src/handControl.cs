using UnityEngine;

public class handControl : MonoBehaviour {
	public Animator handAnim;
	public jointBreakHand jbHand;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Stops the hand animation so the hand stays in its current pose.
	/// </summary>
	public void turnOffAnim (){
		handAnim.enabled = false;
	}
}
