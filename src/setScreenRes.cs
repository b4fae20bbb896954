/*
 * Before loading the menu level, can drop the screen to a fraction of the display's native
 * resolution, using a saved reduction factor.
 */
using UnityEngine;

public class setScreenRes : MonoBehaviour {

public bool lowerRes = true;
public float resolutionReduction = 1.5f;

public string levelToLoad = "mainMenu_v1";

public static int nativeWidth;
public static int nativeHeight;


public void loadGame () {

	if (lowerRes) {
	
	// The stored screenResReduction value wins, and resolutionReduction is only the fallback. For
	// example, 1920x1080 with a factor of 1.5 becomes a fullscreen 1280x720.
	float savedResolutionReduction = PlayerPrefs.GetFloat("screenResReduction", resolutionReduction);
	print (" res is " + resolutionReduction);
	PlayerPrefs.Save();
	
	nativeWidth = Screen.currentResolution.width;
	nativeHeight = Screen.currentResolution.height;
		
		float newResW = Mathf.Round(nativeWidth / savedResolutionReduction);
		float newResH = Mathf.Round(nativeHeight / savedResolutionReduction);
		
		Screen.SetResolution((int)newResW, (int)newResH, true);
		
	}
	
	Application.LoadLevel(levelToLoad);
	
}

}
