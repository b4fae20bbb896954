/*
 * Trigger volume that counts a tin as down when it enters. Regular and explosive tins each lower
 * their own remaining count and add the ground-hit score. Each is then renamed so a second entry
 * is not counted again. On every entry, the tins-left text is refreshed, and objects named bot,
 * mid or top are detached from their parent.
 */
using UnityEngine;
using UnityEngine.UI;


public class tinDetector : MonoBehaviour {
	
	private scoreManager scrManager;
	private timeManager tManager;
	private levelManager lManager;
	
	private int tinsLeft;
	
	
	void Awake () {
	
	scrManager = GameObject.Find("gameController").GetComponent<scoreManager>();
	lManager = GameObject.Find("gameController").GetComponent<levelManager>();
	
	}
	
	
	void OnTriggerEnter(Collider other) {

		if (other.name == "tincan") {
		
		lManager.tinsRemaining = lManager.tinsRemaining -1;
		scrManager.addScore(scrManager.groundHitValue);
		other.name = "tincanFallen";
		other.transform.parent = null;
		}
		
		if (other.name == "tincanExplosive") {
		
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining -1;
		scrManager.addScore(scrManager.groundHitValue);
		other.name = "tincanExplosiveFallen";
		
		}
		
			tinsLeft = lManager.tinsRemaining + lManager.explodeTinsRemaining;
			
			// The shown total is clamped at zero, so counts pushed below zero still display 0.
			if (tinsLeft < 0) { tinsLeft = 0; }
			
			lManager.tinText.text = tinsLeft.ToString();
			
			
			if (other.name == "bot") {
		other.transform.parent = null;
		}
		
			if (other.name == "mid") {
		other.transform.parent = null;
		}
		
			if (other.name == "top") {
		other.transform.parent = null;
		}
		
		
	}
	
}
