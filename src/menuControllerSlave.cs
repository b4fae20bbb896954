using UnityEngine;

public class menuControllerSlave : MonoBehaviour {
    menuControlsMain mControlsMain;

	// Use this for initialization
	void Awake () {
        // Requires an active gameController object with menuControlsMain, otherwise this throws.
        mControlsMain = GameObject.Find("gameController").GetComponent<menuControlsMain>();
	}
	
    //////////////// CALL FUNCTIONS


    void goToMainMenu(string gotoMenu)
    {
        mControlsMain.goToMenu(gotoMenu);
    }


    //////////////////// END OF CALL FUNCTIONS
}
