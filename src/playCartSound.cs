/*
 * Plays the cart sound when an object named exactly cartbox enters.
 */
using UnityEngine;

public class playCartSound : MonoBehaviour 
{
	public soundManager sManager;

	void OnTriggerEnter(Collider other)
	{
		if (other.name == "cartbox") 
		{
			sManager.CartPassby ();
		}
	}
}
