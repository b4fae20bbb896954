/*
 * Counts a tin as down when it leaves this trigger. It lowers the matching remaining count, adds
 * the ground-hit score, refreshes the tins-left text shown as zero or more, and detaches bot, mid
 * and top pieces from their parent.
 */
using UnityEngine;
using UnityEngine.UI;


public class tinDetectorExit : MonoBehaviour {
	
	
	
	private scoreManager scrManager;
	private timeManager tManager;
	private levelManager lManager;
	
	private int tinsLeft;
	
	
	void Awake () {
	
	scrManager = GameObject.Find("gameController").GetComponent<scoreManager>();
	lManager = GameObject.Find("gameController").GetComponent<levelManager>();
	
	}
	
	
	void OnTriggerExit(Collider other) {
		print ("tin exit cube");
		

		if (other.name == "tincan") {
		
		lManager.tinsRemaining = lManager.tinsRemaining -1;
		scrManager.addScore(scrManager.groundHitValue);
		// Renaming keeps a tin that re-enters and leaves again from being counted a second time.
		other.name = "tincanFallen";
		other.transform.parent = null;
		}
		
		if (other.name == "tincanExplosive") {
		
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining -1;
		scrManager.addScore(scrManager.groundHitValue);
		other.name = "tincanExplosiveFallen";
		
		}
		
			tinsLeft = lManager.tinsRemaining + lManager.explodeTinsRemaining;
			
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
