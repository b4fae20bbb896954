/*
 * Exposes soundManager's ring bonus sound as a parameterless public method.
 */
using UnityEngine;

public class playBonusFX : MonoBehaviour {

	public soundManager sManager;

	public void playBonusSound()
	{
		sManager.ringBonusSound ();
	}    
}
