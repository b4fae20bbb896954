/*
 * Gives each of four effects a method that plays the matching sound through the shared sound
 * manager.
 */
using UnityEngine;

public class splashSFX : MonoBehaviour {

public soundManager sManager;

public void splashFX1 () {
		
		sManager.tentacleLargeSplash1();
		
	}
	
public void splashFX2 () {
		
		sManager.tentacleLargeSplash2();
		
	}
	
public void munch () {
	
			sManager.sharkBite();
	
	}
	
public void octoMoan () {
	
			sManager.octopusHurt();

		}
}
