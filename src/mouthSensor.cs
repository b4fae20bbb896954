/*
 * Destroys any tin entering this trigger, and ends the level with 0 when the level forbids losing
 * tins.
 */
using UnityEngine;

public class mouthSensor : MonoBehaviour {

	public levelManager lManager;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "tin")
		{
			print("tin has been bitten");
			Destroy(other.gameObject);

			if (lManager.dontLoseTins == true)
			{		
				lManager.lostTins = true;
				lManager.endLevel (0);
			}

		}
	}
}
