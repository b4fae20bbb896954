/*
 * Maps a reading from ArrowClip to a blast strength for the exploding bullet. It stores radius,
 * power and upward lift in bCharacters, each as bStrength times its own multiplier. The bands peak
 * at .38–.44, which also plays Dabomb and cheers, and readings near either end are booed.
 */
using UnityEngine;

public class findStrengthExplode : MonoBehaviour {
	public findStrengthValue ArrowClip;	
	bulletCharacters bCharacters;
	
	public soundManager sMananger;
	
	float bStrength = 0.1f;
	
	public float radiusMultiplier = 1f;
	public float powerMultiplier = 1f;
	public float powerUpwardsMultiplier = 1f;

	// Use this for initialization
	void Start () {
		bCharacters = GameObject.Find("gameController").GetComponent<bulletCharacters>();
	}

	
	public void getStrength() {
		float currentStrength = ArrowClip.findStrength();
		
		
		
		// Readings below 0 match no band and reuse the previous bStrength, which starts at 0.1.
		if  (currentStrength >= 0f & currentStrength < .15f)
		{
	      bStrength = 0.1f;
		}
		else if (currentStrength >= .15f & currentStrength < .23f )
		{
			bStrength = 0.1f;
			
			sMananger.Booing();
		}
		
		else if (currentStrength >= .23f & currentStrength < .32f)
		{
			bStrength = 0.3f;
		}
		
		else if (currentStrength >= .32f & currentStrength < .37f)
		{
			bStrength = 0.6f;
		}
		
		else if (currentStrength >= .37f & currentStrength < .38f)
		{
			bStrength = 0.9f;
			
			sMananger.Cheers();
		}
		
		else if (currentStrength >= .38f & currentStrength < .44f)
		{
			sMananger.Dabomb();
			
			sMananger.Cheers();
			bStrength = 1.5f;
		}
		
		else if (currentStrength >= .44f & currentStrength < .47f)
		{
			bStrength = 0.9f;
			
			sMananger.Cheers();
		}
		
		else if (currentStrength >= .47f & currentStrength < .52f)
		{
			bStrength = 0.6f;
		}

		else if (currentStrength >= .52f & currentStrength < .61f)
		{
			bStrength = 0.3f;
		}

		else if (currentStrength >= .61f)
		{
			bStrength = 0.1f;
			
			sMananger.Booing();
		}
		
		// Example: a reading of 0.40 gives bStrength 1.5, so with all multipliers at 1 the radius,
		// power and lift each become 1.5.
		bCharacters.explodeRadius = bStrength*radiusMultiplier;
		bCharacters.explodePower = bStrength*powerMultiplier;
		bCharacters.explodeUpwards = bStrength*powerUpwardsMultiplier;
		
		
	}
}
