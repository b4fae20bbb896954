using UnityEngine;



/// <summary>
/// Writes "kill" to the log when testMessage is called.
/// </summary>
public class testBug : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void testMessage() {
	
		Debug.Log("kill");
	
	}

}
