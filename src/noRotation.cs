using UnityEngine;

/// <summary>
/// Resets rotation every frame so this object always faces world +Z, upright.
/// </summary>
public class noRotation : MonoBehaviour {

	Vector3 directionFace = new Vector3 (0, 0, 1);


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.rotation = Quaternion.LookRotation (directionFace, Vector3.up);
	}
}
