/*
 * On Start, sets the seven PlayerPrefs flags instructions1 through instructions7 to 1, writing
 * them without calling PlayerPrefs.Save here.
 */
using UnityEngine;

public class instructionReset : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("instructions1", 1);
		PlayerPrefs.SetInt ("instructions2", 1);
		PlayerPrefs.SetInt ("instructions3", 1);
		PlayerPrefs.SetInt ("instructions4", 1);
		PlayerPrefs.SetInt ("instructions5", 1);
		PlayerPrefs.SetInt ("instructions6", 1);
		PlayerPrefs.SetInt ("instructions7", 1);
		print ("instructions reset");
	}
	
}
