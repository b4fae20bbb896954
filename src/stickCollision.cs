/*
 * Turns trigger hits from named colliders into a signed spin speed, and each frame spins an
 * overlay and the current bullet's character by that speed. A two-entry list holds the names of
 * the last two colliders entered. Each neighbouring pair in one direction adds 0.5 to the speed,
 * and the same pair in the other direction subtracts 0.5. Pairs among collider01 to collider04
 * also push derived forces into bulletCharacters. Pairs among collider05 to collider09 only change
 * the speed and play a sound. The current bullet is found by a path built from
 * bulletManager.bulletsFired, so that count must already include it.
 */
using UnityEngine;
using System.Collections.Generic;

public class stickCollision : MonoBehaviour {
	private bulletManager bManager;
	private bulletCharacters bCharacters;
	private GameObject twistChar;
	private string seqOrder;
	/// <summary>
	/// After Awake this list always holds two names, the older one first and the newer one second.
	/// </summary>
	private List<string> sequence = new List<string>();
	private SkinnedMeshRenderer skinMeshRen;
	public float spinSpeed;
	/// <summary>
	/// The amount added or taken away for each matched pair.
	/// </summary>
	private float spinSpeedDefault = 0.5f;
	public Transform spinOverlay;
	public soundManager sManager;
	public AudioClip spinUp1;
	public GameObject stickObject;

	// Use this for initialization
	void Awake () {       
		// Seeds two placeholder names so that sequence[0] and sequence[1] can be read on the very
		// first trigger.
		sequence.Add("c0");
		sequence.Add("c0");
	}

	// Use this for initialization
	void Start () {
		bCharacters = GameObject.Find ("gameController").GetComponent<bulletCharacters> ();
		bManager = GameObject.Find ("gameController").GetComponent<bulletManager> ();
		spinSpeed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by the speed times 4 degrees per frame, negated; for example, a speed of 1.5
		// turns the overlay -6 degrees each frame.
		spinOverlay.Rotate(Vector3.forward, spinSpeed *4 * -1);
		
		// twistChar is null until the first trigger, and again whenever the path lookup finds
		// nothing.
		if (twistChar != null) {
			twistChar.transform.Rotate(Vector3.forward * (spinSpeed * 4 * -1));
		}
	}

	
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		// For example, after three shots bulletsFired is 3, so the lookup searches under bullet2.
		int currentBullet = bManager.bulletsFired - 1;
		twistChar = GameObject.Find ("bullet" + currentBullet + "/bulletTwist/twistCharacter");
		if(GameObject.Find ("bullet" + currentBullet + "/bulletTwist/twistCharacter/bulletOnly_nedCafe") != null)
		{
		skinMeshRen = GameObject.Find ("bullet" + currentBullet + "/bulletTwist/twistCharacter/bulletOnly_nedCafe").GetComponent<SkinnedMeshRenderer>();



		
		print("spin speed is " + spinSpeed);
		// Uses the speed from before this hit changes it below; the weight is the size of the
		// speed times 25, so a speed of -2 gives 50.
		float forDistortion = spinSpeed*25;
		if(forDistortion < 0)
		{
			forDistortion = forDistortion * -1;
		}
		skinMeshRen.SetBlendShapeWeight (0, forDistortion);
		}
			

		// Appends the new name and then drops the oldest; for example, [collider01, collider02]
		// followed by collider03 becomes [collider02, collider03]. Entering the same collider
		// twice gives a pair that matches nothing.
		sequence.Add (coll.name);
		sequence.RemoveAt (0);


		
		// Forward order 01, 02, 03, 04 and back to 01 raises the speed.
		if(sequence[0].Equals("collider01") && sequence[1].Equals ("collider02"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesUp ();
		}
		
		
		if(sequence[0].Equals("collider02") && sequence[1].Equals ("collider03"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesUp ();
		}
		
		
		if(sequence[0].Equals("collider03") && sequence[1].Equals ("collider04"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesUp ();
		}
		
		
		if(sequence[0].Equals("collider04") && sequence[1].Equals ("collider01"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesUp ();
		}

		// The reverse order lowers the speed, so the sign of the speed records the direction.
		if(sequence[0].Equals("collider01") && sequence[1].Equals ("collider04"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesDown ();
		}
		
		
		if(sequence[0].Equals("collider04") && sequence[1].Equals ("collider03"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesDown ();
		}
		
		
		if(sequence[0].Equals("collider03") && sequence[1].Equals ("collider02"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesDown ();
		}
		
		
		if(sequence[0].Equals("collider02") && sequence[1].Equals ("collider01"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
			changeBulletValuesDown ();
		}


		// The second chain runs from 05 to 09 with no wrap-around pair and leaves the bullet
		// forces unchanged.
		if(sequence[0].Equals("collider05") && sequence[1].Equals ("collider06"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider06") && sequence[1].Equals ("collider07"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider07") && sequence[1].Equals ("collider08"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider08") && sequence[1].Equals ("collider09"))
		{
			spinSpeed = spinSpeed + spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		if(sequence[0].Equals("collider09") && sequence[1].Equals ("collider08"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider08") && sequence[1].Equals ("collider07"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider07") && sequence[1].Equals ("collider06"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
		
		
		if(sequence[0].Equals("collider06") && sequence[1].Equals ("collider05"))
		{
			spinSpeed = spinSpeed - spinSpeedDefault;
			this.GetComponent<AudioSource>().PlayOneShot(spinUp1);
		}
	}

	private void changeBulletValuesUp()
	{
		// From 0, fourteen steps of 0.5 reach exactly 7.0, which falls inside this band once on
		// the way up.
		if(spinSpeed>=7 && spinSpeed<7.2f)
		{
			sManager.Cheers();
		}
		Debug.Log ("Spin speed is " + spinSpeed);
		// Example: a spin of 4 gives a side force of 2, an upward force of 1 and a spin force of
		// -400. The upward force follows the size of the spin, so it is never negative.
		bCharacters.sideForceTwister = spinSpeed/2;
		bCharacters.upwardForceTwister = Mathf.Abs(spinSpeed)/4;
		bCharacters.spinForceTwister = spinSpeed * 100 * -1;
	}

	private void changeBulletValuesDown()
	{
		// The mirror of the band above: fourteen steps down from 0 reach exactly -7.0.
		if(spinSpeed <= -7 && spinSpeed > -7.2f)
		{
			sManager.Cheers();
		}
		Debug.Log ("Spin speed here is " + spinSpeed);
		bCharacters.sideForceTwister = spinSpeed/2;
		// The size of the spin keeps the upward force positive whichever way the spin points.
		bCharacters.upwardForceTwister = Mathf.Abs(spinSpeed)/4;
		bCharacters.spinForceTwister = spinSpeed * 100 * -1;
	}

}
