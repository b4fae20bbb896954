using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three quality toggles of the settings menu, set by gameQualitySettings.
/// </summary>
public class toggleValue : MonoBehaviour {

	public Toggle togHigh;
	public Toggle togMedium;
	public Toggle togLow;
}
