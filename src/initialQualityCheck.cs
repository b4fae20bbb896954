/*
 * In Start, reads qualityLevel, defaulting to 3, into a private field and then saves PlayerPrefs.
 */
using UnityEngine;

public class initialQualityCheck : MonoBehaviour {
	[Header ("use this script on mainMenu gameController ONLY!!!")]
	private float qLevel;

	void Awake(){
	}
	// Use this for initialization
	void Start () {
		qLevel = PlayerPrefs.GetFloat ("qualityLevel", 3);
		PlayerPrefs.Save ();
	}
}
