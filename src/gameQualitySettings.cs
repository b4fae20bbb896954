/*
 * Applies and stores a three-level quality choice, kept in PlayerPrefs under qualityLevel as 1 for
 * low, 2 for medium and 3 for high. Awake reads the stored level and Start applies it. On the main
 * menu, Start also sets the three toggles so that only the matching one is on. The Toggle methods
 * only save the choice and a screen resolution reduction. The Quality methods set Unity's quality
 * level, save the reduction and, for low and medium, deactivate scene objects found by name. The
 * guide methods store guideSetting as a separate key.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameQualitySettings : MonoBehaviour {
	public float resolutionReductionLow = 2f;
	public float resolutionReductionMed = 1.5f;
	public float resolutionReductionHigh = 1.5f;
	public bool mainMenu;
	public toggleValue setQualityToggle;
	private float qLevel;
	private GameObject dustStorm;
	private GameObject background;
	private GameObject truck;
	private CC_Vintage vintageEffect;
	private CC_FastVignette vignetteEffect;
	private CC_Vintage vintageEffectPan;
	private CC_FastVignette vignetteEffectPan;

	// Use this for initialization

	void Awake(){
		// The level is stored as a float and defaults to 2 when unset; any value other than 1, 2
		// or 3 makes Start apply nothing.
		qLevel = PlayerPrefs.GetFloat ("qualityLevel", 2);
	}
	void Start () {
		print("hello quality");
		if (mainMenu == false){
			if (qLevel == 1) {
				lowQuality();
			} else if (qLevel == 2) {
				mediumQuality();
			} else if (qLevel == 3) {
				highQuality();
			} 
		} else if (mainMenu == true){
			if (qLevel == 3) {
				setQualityToggle.togHigh.isOn = true;
				setQualityToggle.togMedium.isOn = false;
				setQualityToggle.togLow.isOn = false;

				highQuality ();
			}
			if (qLevel == 2) {
				setQualityToggle.togHigh.isOn = false;
				setQualityToggle.togMedium.isOn = true;
				setQualityToggle.togLow.isOn = false;
				mediumQuality ();
			}
			if (qLevel == 1) {
				setQualityToggle.togHigh.isOn = false;
				setQualityToggle.togMedium.isOn = false;
				setQualityToggle.togLow.isOn = true;
				lowQuality ();
			}
		}
	}

	/// <summary>
	/// Saves the low choice so the next Start applies it; nothing in the current scene changes
	/// until lowQuality runs.
	/// </summary>
	public void lowQualityToggle(){
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionLow);
		PlayerPrefs.SetFloat ("qualityLevel", 1);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Hides the dust storm and the truck found by name; background is only found elsewhere.
	/// </summary>
	public void lowQuality(){
		// Unity quality index 0 matches stored level 1, just as index 1 matches level 2 and index
		// 2 matches level 3.
		QualitySettings.SetQualityLevel (0);
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionLow);
		PlayerPrefs.Save ();
		// GameObject.Find returns only active objects, so a later call returns null once these are
		// deactivated, which is why each one is null-checked.
		truck = GameObject.Find ("truckMain");
		dustStorm = GameObject.Find ("Dust Storm");
		if (dustStorm != null) {
			dustStorm.SetActive (false);
		}
		if (background != null) {
			background.SetActive(false);
		}
		if (truck != null) {
			truck.SetActive (false);
		}
		if (vintageEffect != null && vintageEffectPan != null) {
		}
	}

	public void mediumQualityToggle(){
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionMed);
		PlayerPrefs.SetFloat ("qualityLevel", 2);
		PlayerPrefs.Save ();
	}
	public void mediumQuality(){
		QualitySettings.SetQualityLevel (1);
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionMed);
		PlayerPrefs.Save ();
		dustStorm = GameObject.Find ("Dust Storm");
		if (dustStorm != null) {
			dustStorm.SetActive (false);
		}
	}

	public void highQualityToggle(){
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionHigh);
		PlayerPrefs.SetFloat ("qualityLevel", 3);
		PlayerPrefs.Save ();
	}
	public void highQuality(){
		QualitySettings.SetQualityLevel (2);
		PlayerPrefs.SetFloat ("screenResReduction", resolutionReductionHigh);
		PlayerPrefs.Save ();
	}

	public void guideToggleOn(){
		// guideToggleOn stores 0 and guideToggleOff stores 1, and each prints the value read back
		// after saving.
		PlayerPrefs.SetInt ("guideSetting", 0);
		PlayerPrefs.Save ();
		print ("turn guide to " + PlayerPrefs.GetInt ("guideSetting"));
	}
	public void guideToggleOff(){
		PlayerPrefs.SetInt ("guideSetting", 1);
		PlayerPrefs.Save ();
		print ("turn guide to " + PlayerPrefs.GetInt ("guideSetting"));
	}
}
