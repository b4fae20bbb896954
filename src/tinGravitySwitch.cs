/*
 * Turns gravity on for any rigidbody tagged tin, tinExplosive or sauce whose collider leaves this
 * trigger.
 */
using UnityEngine;

public class tinGravitySwitch : MonoBehaviour {

	void OnTriggerExit (Collider other) {
		
		if (other.gameObject.tag == "tin") 
		{
			
			print("tincan has left the building");
			
			// attachedRigidbody is null for a collider without a rigidbody, and such objects are
			// skipped. Nothing here turns gravity off again.
			if(other.attachedRigidbody != null)
			{
				Rigidbody tinPhysics = other.attachedRigidbody;
				tinPhysics.useGravity = true;
				
				
			}

		}

		if (other.gameObject.tag == "tinExplosive") 
		{
			
			print("tincan has left the building");
			
			if(other.attachedRigidbody != null)
			{
				Rigidbody tinPhysics = other.attachedRigidbody;
				tinPhysics.useGravity = true;
				
				
			}
			
		}

		if (other.gameObject.tag == "sauce") 
		{
			
			print("sauce has left the building");
			
			if(other.attachedRigidbody != null)
			{
				Rigidbody sauceExplosive = other.attachedRigidbody;
				sauceExplosive.useGravity = true;
				
				
			}
			
		}
		
	}
}
