using UnityEngine;

public class targetCollisionHeavy : MonoBehaviour {
	
	public Rigidbody tinRigidBody;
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
	private int hasRan;
	private int bulletHasHit;
	private bool hasCollidedGround;

	// this tin is explosive gets a special audio
	[Header("Target is Explosive")]
	public bool explosive;
	public float explosiveRadius;
	public float explosivePower;
	public float explosiveUpwards;

	// target is moving, remove moving instead for speed.
	[Header("Target is Moving")]
	public bool tinMovingCart;
	
	// audio clips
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
	
	[Header("Explode setting (exploding bullet)")]
	public float explodeRadius;
	public float explodePower;
	public float explodeUpwards;
	
	private string nameOfThis;
	private Vector3 positionOfThis;
	private Quaternion rotationOfThis;
	
	
	[Header("Max Angular Velocity")]
	public int maxAngVelocity = 15;
	
	[Header("Target Tag")]
	public string tagName = string.Empty;
	
	public float CanExplodeRadius = 1f;
	
	[Header("Slow-motion Force Compensation // '10'")]
	public float compensate = 2f;
	public float compensateExplosive = 10f;
	
	// bullet rotation force multiplier
	[Header("Spin Bullet Up Force")]
	public float spinMultiplier = 5f;
	public float spinSideMultiplier = 2f;


	void Awake () 
	{
		
		// This caps how fast the torques applied in targetForcePoint can spin the body. Unity's
		// own default cap is much lower.
		tinRigidBody.maxAngularVelocity = maxAngVelocity;
		
		// Name and starting pose are stored once so resetTin can restore them later.
		nameOfThis = this.name;
		positionOfThis = transform.position;
		rotationOfThis = transform.rotation;

		skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
		
		// find the sound manger
		sManager = GameObject.Find("gameController").GetComponent<soundManager>();
		
		// get the score manager
		scrManager = (sManager.GetComponent<scoreManager> ());
		
		// for the levelmanager
		lManager = sManager.GetComponent<levelManager> ();
		
		// for the bullet characters
		bCharacters = sManager.GetComponent<bulletCharacters> ();
		
			// the bullet Time script for Compensations
			bTime = sManager.GetComponent<bulletTime> ();
		
		// find the 'cameraGunShake' script
		camShake = sManager.GetComponent<cameraGunShake> ();
	}
	
	void Start () 
	{
		// Every target instance writes the same level-wide counters in Start. The result is the
		// same no matter how many targets run it.
		lManager.tinsRemaining = lManager.tinNum;
		lManager.explodeTinsRemaining = lManager.explodeTinNum;
	}
	
	public void resetTin(bool reset)
	{
		if (reset)
		{
			if(gameObject.name != null)
			{
				print("this tin is called "+this.name);
			}
			transform.position = positionOfThis;
			transform.rotation = rotationOfThis;
			// Reactivation is needed because the explosive paths switch this object off.
			gameObject.SetActive(true);
			gameObject.name = nameOfThis;
			// A new round starts unhit, off the ground and at rest.
			hasCollidedGround = false;
			bulletHasHit = 0;
			hasRan = 0;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
	}
	
	// detect collision type
	void detectCollisionType (string col, string colName)
	{
		// if colliding with the ground
		if(col == "ground" && !hasCollidedGround)
		{
			// Only resetTin clears this flag, so once the target has grounded, later hits don't
			// score until the next round.
			hasCollidedGround = true;
		}
		
		// if colliding with the floor or something tagged as static
		if(col == "static")
		{
			// A collision with anything tagged static resets the hit count. The next bullet hit
			// before a ground contact scores again.
			bulletHasHit = 0;
		}
		
		// if colliding with a bullet.
		else if(col == "bulletStandard" || 
				col == "bulletTwister" ||
				col == "bulletBoomer" ||
				col == "bulletStrongman" ||
				col == "bulletNinja" ||
				col == "bulletSplit" ||
				col == "bulletSplit2" ||
				col == "bulletExploding")
		{
			// Bullets that hit after the target has touched the ground never score. Only the first
			// bullet hit of a run adds singleHitValue.
			if(!hasCollidedGround)
			{
				bulletHasHit++;
				// add the score on the first hit
				if(bulletHasHit == 1)
				{
					scrManager.addScore(scrManager.singleHitValue);
				}
			}
		}
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
			// The tag bookkeeping and scoring run before any hit handling, so the score counts the
			// bullet even though it is destroyed further down.
			detectCollisionType(collision.gameObject.tag,collision.gameObject.name);
		
		// Explosive targets make no ground-hit sound.
		if(explosive == false && collision.gameObject.tag == "ground")
		{
			playSoundGroundHit();
		}
		
		if(collision.gameObject.tag == tagName)
		{
			playSoundTargetHit();			
		}
		
		
		
		// when hit by a wagon
		if(collision.gameObject.tag == "bulletStandard")
		{
			// define the contact point and normal
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 normal = contact.normal;
			Vector3 spinNormal = contact.normal;
            
			// instantiate a prefab in the position of where the collision happened on the oobject
			Instantiate(shotPrefab, pos, rot);
			
			Instantiate(smokePrefab, pos, rot);
			playSoundTargetHit();
			playSoundPeown();
	        
			Destroy(collision.gameObject);
	        
			// The push is the contact normal plus the bullet type's force plus this target's own
			// multiplier, so each target type can be tuned apart from each bullet.
			normal.x += (bCharacters.sideForceStandard + sideForce);
			normal.y += (bCharacters.upwardForceStandard + upForce); 
			normal.z += (bCharacters.backwardForceStandard + backForce);

			targetForcePoint(normal, spinNormal, pos);
	        
			
			if(explosive == true)
			{
				explosiveTarget(rot, pos);
			}
			// This branch needs a SkinnedMeshRenderer on this object. Contact height picks exactly
			// one blend shape: world y ≥ 1.2 sets shape 0, y ≤ 1.0 sets shape 1, and anything
			// between sets shape 2.
			if(skinnedMeshRenderer != null)
			{
	        	if (pos.y >= 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight (0, 100);	
				}
				if (pos.y <= 1.0f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight (1, 100);	
				}
				if (pos.y > 1.0f && pos.y < 1.2f)
				{
					skinnedMeshRenderer.SetBlendShapeWeight (2, 100);	
				}
				
				print ("contact point is " + pos);
			}
			
			
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
		}
		
		// when hit by a wagon
		if(collision.gameObject.tag == "bulletTwister")
		{
			// define the contact point and normal
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 normal = contact.normal;
			Vector3 spinNormal = contact.normal;
            
			// instantiate a prefab in the position of where the collision happened on the oobject
			Instantiate(smokePrefab, pos, rot);
			Instantiate(shotPrefab, pos, rot);
			playSoundTargetHit();
			playSoundPeown();
	        
			
			Destroy(collision.gameObject);
	        
			// The twister scales the sum of normal and forces, not just the added force. With
			// spinSideMultiplier 2, a normal x of 0.5 plus forces of 1 becomes 3.
			normal.x = (normal.x + bCharacters.sideForceTwister + sideForce)*spinSideMultiplier;
			normal.y = (normal.y + bCharacters.upwardForceTwister + upForce)*spinMultiplier; 
			normal.z += (bCharacters.backwardForceTwister + backForce);
			
			// Only the twister adds extra spin. For every other bullet the torque is just the
			// contact normal times the slow-motion factor.
			spinNormal.z += bCharacters.spinForceTwister + spinForce; 

			// call the method for adding the force
			targetForcePoint(normal, spinNormal, pos);
	        
			if(explosive == true)
			{
				explosiveTarget(rot, pos);
			}
			
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
		}
	    
		if(collision.gameObject.tag == "bulletStrongman")
		{
			// define the contact point and normal
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 normal = contact.normal;
			Vector3 spinNormal = contact.normal;
            
			// instantiate a prefab in the position of where the collision happened on the oobject
			Instantiate(smokePrefab, pos, rot);
			Instantiate(shotPrefab, pos, rot);
			playSoundTargetHit();
			playSoundPeown();
	        
			// destroy the 'still' bullet
			if(bCharacters.strongmanKillBullet == true)
			{
				Destroy(collision.gameObject);
			}
	        
			normal.x += bCharacters.sideForceStrongman + sideForce;
			normal.y += bCharacters.upwardForceStrongman + upForce; 
			normal.z += bCharacters.backwardForceStrongman + backForce;
			
			// call the method for adding the force
			targetForcePoint(normal, spinNormal, pos);
	        
			if(explosive == true)
			{
				explosiveTarget(rot, pos);
			}
			
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
		}
	    
		if(collision.gameObject.tag == "bulletSplit" || collision.gameObject.tag == "bulletSplit2")
		{
			// define the contact point and normal
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			Vector3 normal = contact.normal;
			Vector3 spinNormal = contact.normal;
            
			// instantiate a prefab in the position of where the collision happened on the oobject
		
			Instantiate(smokePrefab, pos, rot);
			Instantiate(shotPrefab, pos, rot);
			playSoundTargetHit();
			playSoundPeown();
	        
			Destroy(collision.gameObject);
	        
			normal.x += bCharacters.sideForceStrongman + sideForce;
			normal.y += bCharacters.upwardForceStrongman + upForce; 
			normal.z += bCharacters.backwardForceStrongman + backForce;
			
			// add the force.
			targetForcePoint(normal, spinNormal, pos);
			
			// hasRan is cleared only by resetTin, so split bullets can trigger the explosion once a
			// round. The force and sound still apply on every split hit.
			if(hasRan < 1)
			{
				if(explosive == true)
				{
					explosiveTarget(rot, pos);
				}
			}
			hasRan++;
			
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
		}
        
	
	if(collision.gameObject.tag == "bulletBoomer")
	{
		// define the contact point and normal
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		Vector3 normal = contact.normal;
		Vector3 spinNormal = contact.normal;
        
		// instantiate a prefab in the position of where the collision happened on the oobject
		Instantiate(smokePrefab, pos, rot);
		Instantiate(shotPrefab, pos, rot);
		playSoundTargetHit();
		playSoundPeown();
        
		
		normal.x += bCharacters.sideForceStrongman + sideForce;
		normal.y += bCharacters.upwardForceStrongman + upForce; 
		normal.z += bCharacters.backwardForceStrongman + backForce;
		
		targetForcePoint(normal, spinNormal, pos);
        
		
		if(explosive == true)
		{
			explosiveTarget(rot, pos);
		}
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
	}
	    
	if(collision.gameObject.tag == "bulletNinja")
	{
		// define the contact point and normal
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		Vector3 normal = contact.normal;
		Vector3 spinNormal = contact.normal;
        
		// instantiate a prefab in the position of where the collision happened on the oobject
		Instantiate(ninjaSmokePrefab, pos, rot);
		playSoundTargetHit();
		playSoundPeown();
		playSoundNinja();
		
		// distory the 'still/sleeping' bullet
		if(bCharacters.ninjaKillBullet == true)
		{
			// The short delay keeps the ninja bullet alive for about 0.05 seconds after contact
			// before it is removed.
			Destroy(collision.gameObject, 0.05f);
		}
        
      
		normal.x += bCharacters.sideForceNinja + sideForce;
		normal.y += bCharacters.upwardForceNinja + upForce; 
		normal.z += bCharacters.backwardForceNinja + backForce;
		
		targetForcePoint(normal, spinNormal, pos);
        
		
		if(explosive == true)
		{
			explosiveTarget(rot, pos);
		}
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
	}
	    
	if(collision.gameObject.tag == "bulletExploding")
	{
		// define the contact point and normal
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		Vector3 normal = contact.normal;
		Vector3 spinNormal = contact.normal;
        
		// instantiate a prefab in the position of where the collision happened on the oobject
		Instantiate(shotPrefab, pos, rot);
		
		// there is a different prefab for explode bullet
		Destroy(collision.gameObject);
        playSoundPeown();
        
	    // is explode bullet
	    if(bCharacters.explodePower > 1)
	    {
	    	Instantiate(explosionPrefab, pos, rot);
	    	explodeTarget(bCharacters.explodeRadius, bCharacters.explodePower, bCharacters.explodeUpwards);
	    }
	    
		
		normal.x += bCharacters.sideForceExploding + sideForce;
		normal.y += bCharacters.upwardForceExploding + upForce; 
		normal.z += bCharacters.backwardForceExploding + backForce;
		
		targetForcePoint(normal, spinNormal, pos);
        
		
		if(explosive == true)
		{
			// The silent variant is used here, so an explosive target hit by an exploding bullet
			// plays no explosion clip of its own.
			explosiveTargetNoSound(rot, pos);
		}
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
	}
	    
	    
	if(collision.gameObject.tag == "cowFeet")
	{
		print ("cow feet hit");
		// define the contact point and normal
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		Vector3 normal = contact.normal;
		Vector3 spinNormal = contact.normal;
        
		// instantiate a prefab in the position of where the collision happened on the oobject
		Instantiate(shotPrefab, pos, rot);
		Instantiate(smokePrefab, pos, rot);
		playSoundTargetHit();
		// Cow feet hits use the standard bullet forces but kick sounds instead of the peown
		// sounds.
		playSoundCowHit();
        
		normal.x += (bCharacters.sideForceStandard + sideForce);
		normal.y += (bCharacters.upwardForceStandard + upForce); 
		normal.z += (bCharacters.backwardForceStandard + backForce);

		targetForcePoint(normal, spinNormal, pos);
        
		
		if(explosive == true)
		{
			explosiveTarget(rot, pos);
		}
		if(skinnedMeshRenderer != null)
		{
        	if (pos.y >= 1.2f)
			{
				skinnedMeshRenderer.SetBlendShapeWeight (0, 100);	
			}
			if (pos.y <= 1.0f)
			{
				skinnedMeshRenderer.SetBlendShapeWeight (1, 100);	
			}
			if (pos.y > 1.0f && pos.y < 1.2f)
			{
				skinnedMeshRenderer.SetBlendShapeWeight (2, 100);	
			}
			
			print ("contact point is " + pos);
		}
			// detach from parent if moving target
			if(tinMovingCart != true)
			{
				if(transform.parent != null)
				{
					transform.parent = null;
					print("separate");
				}
			}
	}
}
    
    
    
    // place to add all the force for all different bullet types
    void targetForcePoint(Vector3 upForce, Vector3 spForce, Vector3 cPoint)
    {
    	// Slow-motion scaling: the further the current bullet speed is below the base, the harder
    	// the hit. For example, base 1, current 0.25 and compensate 2 give (1 - 0.25) * 2 = 1.5.
    	// At normal speed the difference is 0, so the factor would be 0.
    	float tinCompensatedBulletSpeed = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensate;
    	
    	// Clamping to at least 1 means slow motion can only add force. At normal speed the hit
    	// still lands at full strength instead of being zeroed.
    	if(tinCompensatedBulletSpeed <1)
    	{
    		tinCompensatedBulletSpeed = 1;
    	}
    	
    	upForce *= tinCompensatedBulletSpeed;
    	spForce *= tinCompensatedBulletSpeed;
    	
		// Applying the impulse at the contact point rather than at the centre lets off-centre hits
		// tip and spin the target as well as push it.
		tinRigidBody.AddForceAtPosition(upForce, cPoint, ForceMode.Impulse);
		// VelocityChange ignores mass, so the spin from spForce is the same for light and heavy
		// targets. It is still capped by maxAngularVelocity.
		tinRigidBody.AddTorque(spForce,ForceMode.VelocityChange);
    }
    
    void playSoundGroundHit()
    {
    	AudioSource.PlayClipAtPoint(groundhit, transform.position);
    }
    
    void playSoundTargetHit()
    {
    	int soundRandom = 0;
    	
    	// Hit clips are gated by the level's sound flag. Peown, kick and ninja sounds are not.
    	if(lManager.tinSoundFxOn == true)
    	{
	    	
	    	// The integer Random.Range excludes its upper bound, so this picks 0, 1 or 2 and
	    	// exactly one clip plays.
	    	soundRandom = Random.Range(0,3);
	    	
	    	if(soundRandom == 0)
	    	{
	    		AudioSource.PlayClipAtPoint(targethit1, transform.position);
	    	}
	    	if(soundRandom == 1)
	    	{
	    		AudioSource.PlayClipAtPoint(targethit2, transform.position);
	    	}
	    	if(soundRandom == 2)
	    	{
	    		AudioSource.PlayClipAtPoint(targethit3, transform.position);
	    	}
    	}
    }
    
    
    void playSoundPeown()
    {
    	// pick and play an random sound effect
    	int soundRandom = Random.Range(0,3);
    	
    	
    	if(soundRandom == 0)
    	{
    		AudioSource.PlayClipAtPoint(peown1, transform.position);
    	}
    	if(soundRandom == 1)
    	{
    		AudioSource.PlayClipAtPoint(peown2, transform.position);
    	}
    	if(soundRandom == 2)
    	{
    		AudioSource.PlayClipAtPoint(peown3, transform.position);
    	}

    	// A second independent roll from 0 to 5 always plays one extra clip on top of the first.
    	int soundRandom2 = Random.Range(0,6);
    	
    	
    	if(soundRandom2 == 0)
    	{
    		AudioSource.PlayClipAtPoint(fart01, transform.position);
    	}
    	if(soundRandom2 == 1)
    	{
    		AudioSource.PlayClipAtPoint(fart02, transform.position);
    	}
    	if(soundRandom2 == 2)
    	{
    		AudioSource.PlayClipAtPoint(fart03, transform.position);
    	}
    	if(soundRandom2 == 3)
    	{
    		AudioSource.PlayClipAtPoint(fart04, transform.position);
    	}
    	if(soundRandom2 == 4)
    	{
    		AudioSource.PlayClipAtPoint(fart05, transform.position);
    	}
    	if(soundRandom2 == 5)
    	{
    		AudioSource.PlayClipAtPoint(fart06, transform.position);
    	}
    }
    
    
    void playSoundCowHit()
    {
    	// pick and play an random sound effect
    	int soundRandom = Random.Range(0,3);
    	
    	
    	if(soundRandom == 0)
    	{
    		AudioSource.PlayClipAtPoint(kick1, transform.position);
    	}
    	if(soundRandom == 1)
    	{
    		AudioSource.PlayClipAtPoint(kick2, transform.position);
    	}
    	if(soundRandom == 2)
    	{
    		AudioSource.PlayClipAtPoint(kick3, transform.position);
    	}

    	int soundRandom2 = Random.Range(0,6);
    	
    	
    	if(soundRandom2 == 0)
    	{
    		AudioSource.PlayClipAtPoint(fart01, transform.position);
    	}
    	if(soundRandom2 == 1)
    	{
    		AudioSource.PlayClipAtPoint(fart02, transform.position);
    	}
    	if(soundRandom2 == 2)
    	{
    		AudioSource.PlayClipAtPoint(fart03, transform.position);
    	}
    	if(soundRandom2 == 3)
    	{
    		AudioSource.PlayClipAtPoint(fart04, transform.position);
    	}
    	if(soundRandom2 == 4)
    	{
    		AudioSource.PlayClipAtPoint(fart05, transform.position);
    	}
    	if(soundRandom2 == 5)
    	{
    		AudioSource.PlayClipAtPoint(fart06, transform.position);
    	}
    }
    
    
    
    void playSoundNinja()
    {
    	// pick and play an random sound effect
    	int soundRandom = Random.Range(0,3);
    	
    	
    	if(soundRandom == 0)
    	{
    		AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
    	}
    	if(soundRandom == 1)
    	{
    		AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
    	}
    	if(soundRandom == 2)
    	{
    		AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
    	}
    }
    
    
    // explode target after time, no freeze effect, triggers all at once
    void explodeTarget(float expRad, float expPow, float expUp)
    {
    	
    	// The camera shakes on every call, even when no collider is in range.
    	camShake.explosionShake(0.5f,0.2f,100,50f);
    	
    	// Same scaling as targetForcePoint but with the larger compensateExplosive. For example,
    	// base 1, current 0.5 and a factor of 10 give 5, so blasts grow much faster in slow motion
    	// than direct hits.
    	float tinCompensatedBulletSpeed = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
    	
    	if(tinCompensatedBulletSpeed <1)
    	{
    		tinCompensatedBulletSpeed = 1;
    	}
    	
    	expPow *= tinCompensatedBulletSpeed;
    	
    	// The clip is optional. An unassigned slot is skipped rather than played.
    	if(explosionGood)
    	{
    		AudioSource.PlayClipAtPoint(explosionGood, transform.position);
    	}
    	
    	Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, expRad);
        
        foreach (Collider hit in colliders)
        {
            // The first test uses Unity's overloaded bool operator, so destroyed colliders are
            // skipped. Only bodies with a Rigidbody can take the force.
            if (hit && hit.GetComponent<Rigidbody>())
                hit.GetComponent<Rigidbody>().
                AddExplosionForce(expPow, explosionPos, expRad, expUp);
        }
        
    }
    
    
    // explode this target after time, no freeze effect, triggers all at once
    void explosiveTarget(Quaternion rot, Vector3 pos)
    {
    	// hide this gameobject/this tin
		gameObject.SetActive(false);
		// The object is already inactive here, but the method keeps running to the end.
		// transform.position is still valid for the sound and the overlap test.
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining - 1;
		scrManager.addScore(0);
		
		camShake.explosionShake(0.5f,0.2f,100,50f);
		
    	// Instantiate the explosion at the position
		Instantiate(explosionPrefab, pos, rot);
    	
    	if(explosionGood)
    	{
    		AudioSource.PlayClipAtPoint(explosionGood, transform.position);
    	}
    	
    	float tinCompensatedBulletSpeed = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;

    	if(tinCompensatedBulletSpeed <1)
    	{
    		tinCompensatedBulletSpeed = 1;
    	}
    		float blastPower = explosivePower * tinCompensatedBulletSpeed;
    	
    	Vector3 explosionPos = transform.position;
        // The sphere that gathers bodies uses CanExplodeRadius, while AddExplosionForce falls off
        // over explosiveRadius. The two fields are set separately.
        Collider[] colliders = Physics.OverlapSphere(explosionPos,CanExplodeRadius);
        
        foreach (Collider hit in colliders)
        {
            if (hit && hit.GetComponent<Rigidbody>())
                hit.GetComponent<Rigidbody>().
                AddExplosionForce(blastPower, explosionPos, explosiveRadius, explosiveUpwards);
        }
        
    }
    
    
    void explosiveTargetNoSound(Quaternion rot, Vector3 pos)
    {
    	// hide this gameobject/this tin
		gameObject.SetActive(false);
		lManager.explodeTinsRemaining = lManager.explodeTinsRemaining - 1;
		scrManager.addScore(0);
		
		
		camShake.explosionShake(0.5f,0.2f,100,50f);
		
    	// Instantiate the explosion at the position
		Instantiate(explosionPrefab, pos, rot);
    	

    	
    	float tinCompensatedBulletSpeed = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;

    	if(tinCompensatedBulletSpeed <1)
    	{
    		tinCompensatedBulletSpeed = 1;
    	}
    		float blastPower = explosivePower * tinCompensatedBulletSpeed;
    	
    	Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos,CanExplodeRadius);
        
        foreach (Collider hit in colliders)
        {
            if (hit && hit.GetComponent<Rigidbody>())
                hit.GetComponent<Rigidbody>().
                AddExplosionForce(blastPower, explosionPos, explosiveRadius, explosiveUpwards);
        }
        
    }
    
}
