/*
 * HideButton activates this object and sets its CanvasRenderer alpha to setAlphaValueTo, which
 * defaults to fully opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class invisibleOnStart : MonoBehaviour {
	
	float alphaTime;
	
	public float setAlphaValueTo = 1f;
	
	public void HideButton() {
		
		gameObject.SetActive(true);
		gameObject.GetComponent<CanvasRenderer>().SetAlpha(setAlphaValueTo);
		
	}
}
