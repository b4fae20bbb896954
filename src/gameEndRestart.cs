/*
 * Loads the scene named mainMenu_v1 when loadMainMenuNow is called.
 */
using UnityEngine;

public class gameEndRestart : MonoBehaviour {

	public void loadMainMenuNow(){
		Application.LoadLevel ("mainMenu_v1");
	}
}
