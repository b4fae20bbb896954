/*
 * Exposes soundManager's signal sound as a parameterless public method.
 */
using UnityEngine;

public class playSFX : MonoBehaviour {

	public soundManager sMananger;

	public void playSFX1()
	{
		sMananger.signalSound ();
	}
}
