/*
 * Converts the phase of a looping strength animation, sampled through ArrowClip, into strongman
 * bullet forces. getStrength freezes that animation when it reads it, then maps the 0–1 reading
 * through fixed bands to bStrength. It plays crowd sounds and writes forward, backward and upward
 * force into bCharacters. Readings nearer the .53–.58 band score higher. Only that band clears
 * strongmanKillBullet, and the bands from .51 to .60 also start the strongman animation on the
 * latest bullet.
 */
using UnityEngine;

public class findStrength : MonoBehaviour {
	
	public findStrengthValue ArrowClip;	
	bulletCharacters bCharacters;
	public AudioClip jackpot;
	public AudioClip cheers;
	
	public soundManager sMananger;
	
	bulletManager bManager;
	
	public float strengthMultiplier = 3;
	
	float bStrength;
	
	Animator strongManAnimation;
	
	// Use this for initialization
	void Start () {
		// This replaces the inspector value of strengthMultiplier, so its default 3 is overwritten
		// at runtime.
		bCharacters = GameObject.Find("gameController").GetComponent<bulletCharacters>();
		bManager = bCharacters.GetComponent<bulletManager>();
		 strengthMultiplier = bCharacters.smStrengthMultiplier;
	}
	
	void animateCharacter() {

		
		
		// The latest bullet is taken as bulletsFired - 1, and -1 maps to 5, so bulletsFired 0
		// looks up bullet5.
		int bulNo = bManager.bulletsFired - 1;
		
		if (bulNo == -1) {
			bulNo = 5;
		}
		
		// The first lookup only prints. The second fetches the Animator on the same path and sets
		// strongAnimate.
		if(GameObject.Find("bullet" + bulNo + "/bulletStrong/dev-bulletCharacter/bulletOnly_broadGeorge") != null) {
			print("strong bullet found");
		}
		
		strongManAnimation = GameObject.Find("bullet" + bulNo + "/bulletStrong/dev-bulletCharacter/bulletOnly_broadGeorge").GetComponent<Animator>();
		strongManAnimation.SetBool("strongAnimate", true);
		
	}

	public void getStrength() {
		float currentStrength = ArrowClip.findStrength();
		
		// Bands are half-open [low, high) and checked in order, so a reading of 0.55 lands in
		// .53–.58 and gives bStrength 1.5. A negative reading matches no band and keeps the
		// previous bStrength and kill flag.
		if  (currentStrength >= 0f & currentStrength < .15f)
		{
			bStrength = 0f;
			bCharacters.strongmanKillBullet = true;
			
		}
		
		else if (currentStrength >= .15f & currentStrength < .26f )
		{
			
			
			bStrength = 0f;
			sMananger.Booing();
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .26f & currentStrength < .34f)
		{
			sMananger.Booing();
			
			bStrength = 0.1f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .34f & currentStrength < .39f)
		{
			bStrength = 0.2f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .39f & currentStrength < .42f)
		{
			bStrength = 0.3f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .42f & currentStrength < .45f)
		{
			bStrength = 0.4f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .45f & currentStrength < .47f)
		{
			bStrength = 0.5f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .47f & currentStrength < .49f)
		{
			bStrength = 0.6f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .49f & currentStrength < .51f)
		{
			bStrength = 0.7f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .51f & currentStrength < .53f)
		{
			bStrength = 0.8f;
			
			sMananger.Cheers();
			
			bCharacters.strongmanKillBullet = true;
			
			animateCharacter();
		}
		
		else if (currentStrength >= .53f & currentStrength < .58f)
		{
			bStrength = 1.5f;
			
			sMananger.Jackpot();
			sMananger.Cheers();
			
			// This is the only band where strongmanKillBullet becomes false.
			bCharacters.strongmanKillBullet = false;
			
			animateCharacter();
		}
		
		else if (currentStrength >= .58f & currentStrength < .60f)
		{
			bStrength = 0.8f;
			
			sMananger.Cheers();
			
			bCharacters.strongmanKillBullet = true;
			
			animateCharacter();
		}
		
		else if (currentStrength >= .60f & currentStrength < .62f)
		{
			bStrength = 0.7f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .62f & currentStrength < .64f)
		{
			bStrength = 0.6f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .64f & currentStrength < .66f)
		{
			bStrength = 0.5f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .66f & currentStrength < .69f)
		{
			bStrength = 0.4f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .69f & currentStrength < .72f)
		{
			bStrength = 0.3f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .72f & currentStrength < .77f)
		{
			bStrength = 0.3f;
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .77f & currentStrength < .85f)
		{
			bStrength = 0.2f;
			
			sMananger.Booing();
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= .85f)
		{
			bStrength = .1f;
			
			sMananger.Booing();
			
			bCharacters.strongmanKillBullet = true;
		}
		
		else if (currentStrength >= 99f)
		{
			bStrength = 0f;
			
			sMananger.Booing();
			
			bCharacters.strongmanKillBullet = true;
		}
		
		// Example: bStrength 1.5 with multiplier 3 gives forward and backward force 4.5 and upward
		// force 3. The upward force uses a fixed 2 instead of the multiplier.
		bCharacters.bulletForceStrongman = bStrength*strengthMultiplier;
		bCharacters.backwardForceStrongman = bStrength*strengthMultiplier;
		bCharacters.upwardForceStrongman = bStrength*2;
		
		
	}
}
