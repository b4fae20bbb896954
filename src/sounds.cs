using UnityEngine;

public class sounds : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
