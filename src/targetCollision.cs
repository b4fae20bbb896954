/*
 * A Unity component for a shootable target that reacts to collisions by the other object's tag. On
 * each hit it updates the shared score, spawns effects, plays random clips and pushes its own
 * rigidbody, with the push scaled up in slow motion. Explosive targets also switch themselves off
 * and fling nearby rigidbodies. hasCollidedGround, bulletHasHit and hasRan carry hit state between
 * collisions, and resetTin clears them for a new round. Awake must find the managers on the
 * "gameController" object before Start or any collision uses them.
 */
using UnityEngine;

public class targetCollision : MonoBehaviour {
	
	
	/// <summary>
	/// All manager references come from the object named "gameController" in Awake; a missing
	/// component there leaves its field null.
	/// </summary>
	private soundManager sManager;
	private levelManager lManager;
	private bulletManager bManager;
	private bulletCharacters bCharacters;
	private bulletTime bTime;
	private cameraGunShake camShake;
	
	private Vector3 prefabPos;
	private Quaternion rotatePos;
	private SkinnedMeshRenderer skinnedMeshRenderer;
	
	private scoreManager scrManager;
	/// <summary>
	/// Counts split-bullet hits so that only the first one since the last reset can set off the
	/// explosive blast.
	/// </summary>
	private int hasRan = 0;
	
	/// <summary>
	/// Bullet hits counted before the target touches the ground; score is added only when this
	/// reaches exactly 1.
	/// </summary>
	private int bulletHasHit = 0;
	
	/// <summary>
	/// Set on the first ground contact; after that, bullet hits no longer add score until resetTin
	/// clears it.
	/// </summary>
	private bool hasCollidedGround;
	
	/// <summary>
	/// Assigned in the inspector; Awake caps its angular velocity, while the force code fetches the
	/// Rigidbody with GetComponent.
	/// </summary>
	public Rigidbody tinRigidBody;
	
	[Header("Max Angular Velocity")]
	public int maxAngVelocity = 15;
	
	[Header("Target is Explosive")]		
	public bool explosive;
	public float explosiveRadius;
	public float explosivePower;
	public float explosiveUpwards;
	
	
	
	
	[Header("Target is Moving")]
	public bool tinMovingCart;
	
	
	[Header("Target Tag")]
	public string tagName = string.Empty;
	public float CanExplodeRadius = 1.0f;
	
	
	

	
	
	[Header("Target Audio")]
	public AudioClip targethit1;
	public AudioClip targethit2;
	public AudioClip targethit3;
	
	public AudioClip peown1;
	public AudioClip peown2;
	public AudioClip peown3;
	
	public AudioClip explosionGood;
	
	public AudioClip ninjaShout;
	
	public AudioClip kick1;
	public AudioClip kick2;
	public AudioClip kick3;
	
	public AudioClip fart01;
	public AudioClip fart02;
	public AudioClip fart03;
	public AudioClip fart04;
	public AudioClip fart05;
	public AudioClip fart06;
	
	
	public AudioClip groundhit;
	
	
	
	[Header("Target Visual Effect")]
	public Transform shotPrefab;
	public Transform smokePrefab;
	public Transform explosionPrefab;
	public Transform ninjaSmokePrefab;
	public Transform bulletHolePrefab;
	
	
	
	[Header("Target Force Multiplier // for different targets")]
	public float upForce;
	public float backForce;
	public float sideForce;
	public float spinForce;
	[Header("Slow-motion Force Compensation // '10'")]
		public float compensate = 2f;
		public float compensateExplosive = 10f;
	
	[Header("Spin Bullet Up Force")]
		public float spinPowerReduction = 4f;
		public float spinSidePowerReduction = 4f;
			
	
	
	
	[Header("Explode setting (exploding bullet)")]
	public float explodeRadius;
	public float explodePower;
	public float explodeUpwards;
	
	/// <summary>
	/// Captured in Awake so resetTin can restore the name and starting pose after a round has moved
	/// or renamed the target.
	/// </summary>
	private string nameOfThis;
	private Vector3 positionOfThis;
	private Quaternion rotationOfThis;
	
	


	// Use this for initialization
	void Awake () {
		
		
					// The cap is applied to the inspector-assigned body before any hit can spin
					// it.
					tinRigidBody.maxAngularVelocity = maxAngVelocity;
		
		
					nameOfThis = this.name;
					positionOfThis = this.transform.position;
					rotationOfThis = this.transform.rotation;
		
					// May be null; the blend-shape code runs only for targets that have a skinned
					// mesh.
					skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
		
					// GameObject.Find returns null when no object has that name, so every later
					// manager call depends on this lookup succeeding.
					sManager = GameObject.Find ("gameController").GetComponent<soundManager>();
					scrManager = sManager.GetComponent<scoreManager>();
					lManager = sManager.GetComponent<levelManager>();
					bCharacters = sManager.GetComponent<bulletCharacters>();		
					bTime = sManager.GetComponent<bulletTime>();		
					camShake = sManager.GetComponent<cameraGunShake>();		
		
	
	}
	
	
	void Start () {
	
		// Every target instance copies the same level totals into the remaining counters, so the
		// values do not depend on which Start runs last.
		lManager.tinsRemaining = lManager.tinNum;
		lManager.explodeTinsRemaining = lManager.explodeTinNum;
	

	}
	
	/// <summary>
	/// Does nothing when reset is false. Otherwise it returns the target to its Awake pose and
	/// name, reactivates it and clears all hit state. Blend-shape weights set by hits are not
	/// touched.
	/// </summary>
	public void resetTin (bool reset)
	{
	
		if (reset)
		{
			this.transform.position = positionOfThis;
			this.transform.rotation = rotationOfThis;
			
	
			
			this.gameObject.SetActive(true);			
			this.gameObject.name = nameOfThis;
			
			// A new round starts unhit, off the ground and at rest.
			hasCollidedGround = false;
			bulletHasHit = 0;
			hasRan = 0;
			// Zeroing both velocities stops motion from the previous round carrying into the
			// restored pose.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		
		}
	}
	
	
	/// <summary>
	/// Handles scoring by tag. Only the first bullet hit before a ground contact scores
	/// singleHitValue, and a "static" contact sets the count back so the next bullet scores again.
	/// For example, bullet, bullet, static, bullet scores twice. "cowFeet" is not in the list, so
	/// it never scores.
	/// </summary>
	void detectCollisionType(string col, string colName)
	
	{
		if (col == "ground")
		{
			if (hasCollidedGround == false)
			{
			   hasCollidedGround = true;
			}
		}
		
		
		if (col == "static")
		{
		   bulletHasHit = 0;	
		}
		
		
		if (col == "bulletStandard" || col == "bulletTwister" || col == "bulletBoomer" || col == "bulletStrongman" || col == "bulletNinja" || col == "bulletSplit" || col == "bulletSplit2" || col == "bulletExploding")
		{
			if (hasCollidedGround== false)
			{
			   bulletHasHit ++;	
				if (bulletHasHit == 1)
				{
					scrManager.addScore(scrManager.singleHitValue);
				}
			}
		}
	}
	
		
	/// <summary>
	/// Scoring runs first, then the tag sounds, then one branch per bullet tag. Each branch takes
	/// the first contact, orients effects so their up axis follows the surface normal and starts
	/// both force vectors from that normal. It then spawns effects, may destroy the bullet, applies
	/// force, may explode and may detach the target.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		
		detectCollisionType(collision.gameObject.tag, collision.gameObject.name);
				
	
		
		// Ground hits make sound only on non-explosive targets, and they detach the ground
		// collider's own transform from its parent.
		if (!explosive)
		{
		    if (collision.gameObject.tag == "ground")
		    {
		    
		    	playSoundGroundHit();
				
				if (collision.transform.parent != null)
				{
					collision.transform.parent = null;
				}	
		    }
			
		
		}
		
		if (collision.gameObject.tag == tagName) {
		
				playSoundTargetHit();
		
		}
		
		
		
		
		if (collision.gameObject.tag == "bulletStandard") {
		
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 tempUp = contact.normal;	
			Vector3 tempSp = contact.normal;
				
					
			Instantiate(shotPrefab, pos, rot);
			Instantiate(smokePrefab, pos, rot);
				
			playSoundTargetHit();
			playSoundPeown();

			Destroy(collision.gameObject);
			
			
			// Example: normal (0,0,-1), base side 0, up 3, back 5, with upForce 1 and the other
			// target forces 0, gives an impulse of (0,4,4) before slow-motion scaling.
			tempUp.x += bCharacters.sideForceStandard + sideForce;
			tempUp.y += bCharacters.upwardForceStandard + upForce;
			tempUp.z += bCharacters.backwardForceStandard + backForce;
			
			targetForcePoint(tempUp, tempSp, pos);
			
			if (explosive)
			{
				explosiveTarget(rot, pos);
			}
			
			
			// Contact height picks exactly one shape: 1.2 or above sets shape 0, 1 or below sets
			// shape 1, and anything between sets shape 2. Weights stay at 100 afterwards.
			if (skinnedMeshRenderer != null)
			{
				if (pos.y >= 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(0,100);	
				}
				if (pos.y <= 1f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(1,100);	
				}
				if (pos.y > 1f && pos.y < 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(2,100);	
				}
			}
			
			// Detaching lets the target fly free of whatever holds it, while cart targets keep
			// riding their parent.
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		if (collision.gameObject.tag == "bulletTwister") {
		
			ContactPoint contactT = collision.contacts[0];
			Quaternion rotT = Quaternion.FromToRotation(Vector3.up, contactT.normal);
			Vector3 posT = contactT.point;
			Vector3 tempUpT = contactT.normal;
			Vector3 tempSpT = contactT.normal;
				
				
			Instantiate(smokePrefab, posT, rotT);
			Instantiate(shotPrefab, posT, rotT);
				
			playSoundTargetHit();
			playSoundPeown();

			Destroy(collision.gameObject);
			
			
			// Here x and y are divided after summing, while z is not. With normal y 1, base up 3,
			// upForce 1 and reduction 4, y becomes 1.25.
			tempUpT.x = (tempUpT.x + bCharacters.sideForceTwister + sideForce) / spinSidePowerReduction;
			tempUpT.y = (tempUpT.y + bCharacters.upwardForceTwister + upForce) / spinPowerReduction;
			tempUpT.z += bCharacters.backwardForceTwister + backForce;
			
			// Only this branch adds spin, so here the torque differs from the plain contact normal
			// used elsewhere.
			tempSpT.z += bCharacters.spinForceTwister + spinForce;
			
			
			targetForcePoint(tempUpT, tempSpT, posT);

			if (explosive)
			{
				explosiveTarget(rotT, posT);
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		if (collision.gameObject.tag == "bulletStrongman") {
		
			ContactPoint contactS = collision.contacts[0];
			Quaternion rotS = Quaternion.FromToRotation(Vector3.up, contactS.normal);
			Vector3 posS = contactS.point;
			Vector3 tempUpS = contactS.normal;
			Vector3 tempSpS = contactS.normal;
				
				
			Instantiate(smokePrefab, posS, rotS);
			Instantiate(shotPrefab, posS, rotS);
								
			playSoundTargetHit();
			playSoundPeown();

			// The strongman bullet is destroyed only when strongmanKillBullet is set; otherwise it
			// stays in the scene.
			if (bCharacters.strongmanKillBullet)
			{
				Destroy(collision.gameObject);
			}
			
			
			tempUpS.x += bCharacters.sideForceStrongman + sideForce;
			tempUpS.y += bCharacters.upwardForceStrongman + upForce;
			tempUpS.z += bCharacters.backwardForceStrongman + backForce;					 
				 
			targetForcePoint(tempUpS, tempSpS, posS);
				 
				 
			if (explosive)
			{
				explosiveTarget(rotS, posS);
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		
		// Split bullets reuse the strongman force values.
		if (collision.gameObject.tag == "bulletSplit" || collision.gameObject.tag == "bulletSplit2") {
		
			ContactPoint contactS = collision.contacts[0];
			Quaternion rotS = Quaternion.FromToRotation(Vector3.up, contactS.normal);
			Vector3 posS = contactS.point;
			Vector3 tempUpS = contactS.normal;
			Vector3 tempSpS = contactS.normal;
				
				
			Instantiate(smokePrefab, posS, rotS);
			Instantiate(shotPrefab, posS, rotS);
								
			playSoundTargetHit();
			playSoundPeown();

			Destroy(collision.gameObject);
			
			
			tempUpS.x += bCharacters.sideForceStrongman + sideForce;
			tempUpS.y += bCharacters.upwardForceStrongman + upForce;
			tempUpS.z += bCharacters.backwardForceStrongman + backForce;
				
			targetForcePoint(tempUpS, tempSpS, posS);
			
			// hasRan rises on every split hit, explosive or not, so only the first split hit since
			// resetTin can trigger the blast.
			if (hasRan < 1)
			{			 
			 	if (explosive)
			 	{
			 		explosiveTarget(rotS, posS);
			 	}
			}
			hasRan ++;
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
			
		}
		
		
		if (collision.gameObject.tag == "bulletBoomer") {
		
			ContactPoint contactS = collision.contacts[0];
			Quaternion rotS = Quaternion.FromToRotation(Vector3.up, contactS.normal);
			Vector3 posS = contactS.point;
			Vector3 tempUpS = contactS.normal;
			Vector3 tempSpS = contactS.normal;
				
				
			Instantiate(smokePrefab, posS, rotS);
			Instantiate(shotPrefab, posS, rotS);
								
			playSoundTargetHit();
			playSoundPeown();

			// The boomer bullet is removed only when it hits an explosive target.
			if (explosive)
			{
				Destroy(collision.gameObject);
			}
			
			
			// Boomer hits also reuse the strongman force values.
			tempUpS.x += bCharacters.sideForceStrongman + sideForce;
			tempUpS.y += bCharacters.upwardForceStrongman + upForce;
			tempUpS.z += bCharacters.backwardForceStrongman + backForce;
				
			targetForcePoint(tempUpS, tempSpS, posS);
			
			
			if (explosive)
			{
			 	explosiveTarget(rotS, posS);
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		
		if (collision.gameObject.tag == "bulletNinja") {
		
			ContactPoint contactN = collision.contacts[0];
			Quaternion rotN = Quaternion.FromToRotation(Vector3.up, contactN.normal);
			Vector3 posN = contactN.point;
			Vector3 tempUpN = contactN.normal;	
			Vector3 tempSpN = contactN.normal;
				
					
			// Only the ninja smoke is spawned here, and removal of the bullet waits 0.05 seconds
			// when ninjaKillBullet is set.
			Instantiate(ninjaSmokePrefab, posN, rotN);
				
			playSoundTargetHit();
			playSoundPeown();
			playSoundNinja();

			if (bCharacters.ninjaKillBullet)
			{
				Destroy(collision.gameObject, 0.05f);
			}
			
			
			tempUpN.x += bCharacters.sideForceNinja + sideForce;
			tempUpN.y += bCharacters.upwardForceNinja + upForce;
			tempUpN.z += bCharacters.backwardForceNinja + backForce;						
			
			targetForcePoint(tempUpN, tempSpN, posN);
			
			if (explosive)
			{
				explosiveTarget(rotN, posN);
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		
		
		
		// No target-hit sound plays for this bullet. Its blast runs only when the bullet's
		// explodePower exceeds 1, and an explosive target then goes off through the variant
		// without sound.
		if (collision.gameObject.tag == "bulletExploding") {
		
			ContactPoint contactKill = collision.contacts[0];
			Quaternion rotKill = Quaternion.FromToRotation(Vector3.up, contactKill.normal);
			Vector3 posKill = contactKill.point;
			Vector3 tempUpKill = contactKill.normal;	
			Vector3 tempSpKill = contactKill.normal;
				
					
			Instantiate(shotPrefab, posKill, rotKill);
				
			Destroy(collision.gameObject);
				
			playSoundPeown();

			if (bCharacters.explodePower > 1.0f)
			{
				Instantiate(explosionPrefab, posKill, rotKill);
				explodeTarget(bCharacters.explodeRadius, bCharacters.explodePower, bCharacters.explodeUpwards);
			}
			
			
			tempUpKill.x += bCharacters.sideForceExploding + sideForce;
			tempUpKill.y += bCharacters.upwardForceExploding + upForce;
			tempUpKill.z += bCharacters.backwardForceExploding + backForce;
				
			targetForcePoint(tempUpKill, tempSpKill, posKill);
			
			if (explosive)
			{
				explosiveTargetNoSound(rotKill, posKill);
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
		
		// Feet contacts use the standard bullet forces and blend shapes, but play a kick clip and
		// a second random clip, and destroy nothing.
		if (collision.gameObject.tag == "cowFeet") {
		
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 tempUp = contact.normal;	
			Vector3 tempSp = contact.normal;
				
					
			Instantiate(shotPrefab, pos, rot);
			Instantiate(smokePrefab, pos, rot);
				
			playSoundTargetHit();
			playSoundCowHit();
			
			
			tempUp.x += bCharacters.sideForceStandard + sideForce;
			tempUp.y += bCharacters.upwardForceStandard + upForce;
			tempUp.z += bCharacters.backwardForceStandard + backForce;
			
			targetForcePoint(tempUp, tempSp, pos);
			
			if (explosive)
			{
				explosiveTarget(rot, pos);
			}
			
			
			if (skinnedMeshRenderer != null)
			{
				if (pos.y >= 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(0,100);	
				}
				if (pos.y <= 1f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(1,100);	
				}
				if (pos.y > 1f && pos.y < 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight(2,100);	
				}
			}
			
			if (!tinMovingCart)
			{
				if (this.transform.parent != null)
				{
					this.transform.parent = null;
				}
			}
			
		}
		
			
	}
	
	/// <summary>
	/// The scale is (BulSpeedBase - BulSpeedCurrent) * compensate, clamped to at least 1, so at
	/// full speed the forces are unchanged. The impulse lands at the contact point, so off-center
	/// hits also spin the body. The torque uses Acceleration mode and so ignores mass.
	/// </summary>
	void targetForcePoint(Vector3 upForce, Vector3 spForce, Vector3 cPoint)
	{
		float slowTweakForce = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensate;
		
		if (slowTweakForce < 1.0f)
		{
			slowTweakForce = 1.0f;
		}
		
		upForce *= slowTweakForce;
		spForce *= slowTweakForce;
		
		GetComponent<Rigidbody>().AddForceAtPosition(upForce, cPoint, ForceMode.Impulse);
		GetComponent<Rigidbody>().AddTorque(spForce, ForceMode.Acceleration);	
		
	}
	
	
	/// <summary>
	/// Plays regardless of tinSoundFxOn.
	/// </summary>
	void playSoundGroundHit()
	{
		AudioSource.PlayClipAtPoint(groundhit, transform.position);	
	}
	
	
	void playSoundTargetHit()
	{

		// Only this sound is gated by tinSoundFxOn. Random.Range with int bounds excludes the
		// maximum, giving 0 to 2.
		if (lManager.tinSoundFxOn)
		{
			int randomTargetHit = Random.Range(0,3);
							if (randomTargetHit == 0){
								AudioSource.PlayClipAtPoint(targethit1, transform.position);	
							} else if (randomTargetHit == 1){
								AudioSource.PlayClipAtPoint(targethit2, transform.position);
							} else if (randomTargetHit == 2){
								AudioSource.PlayClipAtPoint(targethit3, transform.position);	
							} 
		}
	}

	
	/// <summary>
	/// Picks one of three clips and plays it at the target's position whatever the sound setting.
	/// </summary>
	void playSoundPeown()
	{
							int randomPeown = Random.Range(0,3);
							if (randomPeown == 0){
								AudioSource.PlayClipAtPoint(peown1, transform.position);	
							} else if (randomPeown == 1){
								AudioSource.PlayClipAtPoint(peown2, transform.position);
							} else if (randomPeown == 2){
								AudioSource.PlayClipAtPoint(peown3, transform.position);	
							}
	}
	
	/// <summary>
	/// Plays two clips per contact: one of the three kicks, then one of the six others, rolled on 0
	/// to 5.
	/// </summary>
	void playSoundCowHit()
	{
							int randomKickSound = Random.Range(0,3);
							if (randomKickSound == 0){
								AudioSource.PlayClipAtPoint(kick1, transform.position);	
							} else if (randomKickSound == 1){
								AudioSource.PlayClipAtPoint(kick2, transform.position);
							} else if (randomKickSound == 2){
								AudioSource.PlayClipAtPoint(kick3, transform.position);	
							}
							
							int randomFartSound = Random.Range(0,6);
							if (randomFartSound == 0){
								AudioSource.PlayClipAtPoint(fart01, transform.position);	
							} else if (randomFartSound == 1){
								AudioSource.PlayClipAtPoint(fart02, transform.position);
							} else if (randomFartSound == 2){
								AudioSource.PlayClipAtPoint(fart03, transform.position);	
							} else if (randomFartSound == 3){
								AudioSource.PlayClipAtPoint(fart04, transform.position);
							} else if (randomFartSound == 4){
								AudioSource.PlayClipAtPoint(fart05, transform.position);	
							} else if (randomFartSound == 5){
								AudioSource.PlayClipAtPoint(fart06, transform.position);	
							}
	}
	
	
	void playSoundNinja()
	{
							int randomShoutN = Random.Range (0,3);
							if (randomShoutN == 0){
								AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
							} else if (randomShoutN == 1){
								AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
							} else if (randomShoutN == 2){
								AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
							}
	}
	
	/// <summary>
	/// The blast is centered on the target's transform, not the contact point. It scales the power
	/// like targetForcePoint but with compensateExplosive; for example, base 10, current 9 and
	/// factor 10 give 10 times the power. Every rigidbody within expRad is pushed and detached from
	/// its parent.
	/// </summary>
	void explodeTarget(float expRad, float expPow, float expUp)
	{
	
		
		camShake.explosionShake(0.5f, 0.2f, 100, 50);
	
		float slowTweakForce = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
		if (slowTweakForce < 1.0f)
		{
			slowTweakForce = 1.0f;
		}
		expPow *= slowTweakForce;
	
		
		// A Unity object tests false when unassigned, so an empty clip slot skips the sound.
		if (explosionGood)
		{
			AudioSource.PlayClipAtPoint(explosionGood, transform.position);
		}
		
		

		Vector3 explodePos = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explodePos, expRad);
		
		foreach (Collider hit in colliders)
		{
			if(hit && hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(expPow, explodePos, expRad, expUp);
				hit.GetComponent<Transform>().parent = null;
				
			}
		}
	
	}
	
	
	/// <summary>
	/// The target deactivates itself before the blast, yet its transform position is still read for
	/// the blast center. It lowers explodeTinsRemaining, shakes the camera, spawns the explosion at
	/// the contact point and pushes bodies found within CanExplodeRadius.
	/// </summary>
	void explosiveTarget(Quaternion rot, Vector3 pos)
	{
	
	
		this.gameObject.SetActive(false);
		
		// Each call lowers the count by one; the split-bullet branch uses hasRan so that repeated
		// split hits call this once.
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining - 1;
		scrManager.addScore(0);
		
		camShake.explosionShake(0.5f, 0.2f, 100, 50);
	
		Instantiate(explosionPrefab, pos, rot);    
		
		if (explosionGood)
		{
			AudioSource.PlayClipAtPoint(explosionGood, transform.position);
		}
		
		
		// The same slow-motion scaling as targetForcePoint, but using compensateExplosive. The
		// scaled power is kept for this blast only; the stored explosivePower stays as set.
		float slowTweakForce = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
		if (slowTweakForce < 1.0f)
		{
			slowTweakForce = 1.0f;
		}
		float blastPower = explosivePower * slowTweakForce;
	
	
		Vector3 explodePos = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explodePos, CanExplodeRadius);
		
		foreach (Collider hit in colliders)
		{
			// Colliders named "targetSpot" are skipped, and pushed bodies are detached from their
			// parents.
			if(hit && hit.GetComponent<Rigidbody>() && hit.name != "targetSpot")
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(blastPower, explodePos, explosiveRadius, explosiveUpwards);
				hit.GetComponent<Transform>().parent = null;
				
			}
		}
		
	}
	
	/// <summary>
	/// Used for exploding bullets. It matches explosiveTarget but plays no clip, skips no colliders
	/// by name and leaves pushed bodies under their parents.
	/// </summary>
	void explosiveTargetNoSound(Quaternion rot, Vector3 pos)
	{
		this.gameObject.SetActive(false);
		
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining - 1;
		scrManager.addScore(0);
		
		camShake.explosionShake(0.5f, 0.2f, 100, 50);
	
		Instantiate(explosionPrefab, pos, rot);    
		
		
		
		float slowTweakForce = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
		if (slowTweakForce < 1.0f)
		{
			slowTweakForce = 1.0f;
		}
		float blastPower = explosivePower * slowTweakForce;
	
	
		Vector3 explodePos = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explodePos, CanExplodeRadius);
		
		foreach (Collider hit in colliders)
		{
			if(hit && hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(blastPower, explodePos, explosiveRadius, explosiveUpwards);
				
			}
		}

	}
	
	
}
