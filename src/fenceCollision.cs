/*
 * Reacts to bullets striking this object. Each bullet tag spawns impact and smoke prefabs aligned
 * to the contact normal and plays a random hit sound, and most bullets are destroyed. Split
 * bullets remove their parent object. Ninja bullets survive unless bCharacters.ninjaKillBullet is
 * set. Exploding bullets also spawn an explosion and push nearby rigidbodies through
 * explodeTarget, whose power is scaled up from the bulletTime speeds during slow motion. Shared
 * components are fetched from the gameController object in Start, so that object must exist in the
 * scene.
 */
using UnityEngine;

public class fenceCollision : MonoBehaviour {	
	bulletCharacters bCharacters;
	
	bulletTime bTime;
	
	cameraGunShake camShake;
	public Transform gunObject;
	
	
	[Header("Target Visual Effect")]
	public Transform shotPrefab;
	public Transform shotPrefabStrong;
	public Transform smokePrefab;
	public Transform explodePrefab;
	public Transform ninjaSmokePrefab;
	public Transform bulletHolePrefab;
	
	[Header("Target Audio")]
	public AudioClip targethit1;
	public AudioClip targethit2;
	public AudioClip targethit3;
	
	public AudioClip explosionGood;
	public AudioClip ninjaShout;
	
	public float explodeUpwards;
	
	[Header("Target Force Multiplier // for different targets")]
	public float upForce;
	public float backForce;
	public float sideForce;
	
	[Header("Explode setting (exploding bullet)")]
	public float explodeRadius = 0.2f;
	public float explodePower = 25f;
    
	[Header("Slow-motion Force Compensation // '10'")]
	public float compensateExplosive = 10f;
	void Start() {
		bCharacters = GameObject.Find("gameController").GetComponent<bulletCharacters>();
		bTime = bCharacters.GetComponent<bulletTime>();
		camShake = bCharacters.GetComponent<cameraGunShake>();
		
	}
	
	/// <summary>
	/// The tag checks are separate ifs, but each bullet carries a single tag, so at most one block
	/// runs per collision.
	/// </summary>
	void OnCollisionEnter (Collision collision) {

			print("something hit me");
			if (collision.gameObject.tag == "bulletStandard"
				|| collision.gameObject.tag == "bulletBoomer"
				|| collision.gameObject.tag == "bulletTwister"
				|| collision.gameObject.tag == "bulletStrongman") {
				
				print("should be dead standard");
				
				ContactPoint contact = collision.contacts[0];
				Vector3 pos = contact.point;
				// Turns the prefab's up axis onto the surface normal so the effect points out of
				// the struck surface.
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Instantiate (shotPrefab, pos, rot);
				Instantiate (smokePrefab, pos, rot);
				
				playSoundTargetHit();
				
				Destroy(collision.gameObject);
				
			}
			if (
				 collision.gameObject.tag == "bulletSplit"
			    ) {
				print("split 1 bullet has hit");
				ContactPoint contact = collision.contacts[0];
				// Destroys the parent of the struck bullet object rather than the object itself,
				// which also removes any sibling pieces under that parent.
				Destroy(collision.transform.parent.gameObject);
				print("split 1 should be dead");
				
				
				Vector3 pos = contact.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				
				Instantiate (shotPrefab, pos, rot);
				Instantiate (smokePrefab, pos, rot);
				
				playSoundTargetHit();
			}
			if (
				 collision.gameObject.tag == "bulletSplit2"
			    ) {
				print("split 2 bullet has hit");
				ContactPoint contact = collision.contacts[0];
				Destroy(collision.transform.parent.gameObject);
				print("split 2 should be dead");
				
				
				Vector3 pos = contact.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				
				Instantiate (shotPrefab, pos, rot);
				Instantiate (smokePrefab, pos, rot);
				
				playSoundTargetHit();
			}
			
			if (collision.gameObject.tag == "bulletNinja") {
				
				ContactPoint contact = collision.contacts[0];
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 pos = contact.point;
				
				print("bullet nija hit wood");
				Instantiate (ninjaSmokePrefab, pos, rot);
				
				playSoundNinja();
				
				// Without ninjaKillBullet the ninja bullet keeps going after the smoke and shout.
				if(bCharacters.ninjaKillBullet == true) {
					Destroy(collision.gameObject);
				}
			}
			
			if (collision.gameObject.tag == "bulletExploding") {
				ContactPoint contact = collision.contacts[0];
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 pos = contact.point;
				
				Vector3 forceForBullet = contact.normal * bCharacters.bulletForceExploding;
				
				Instantiate (smokePrefab, pos, rot);
				Instantiate (shotPrefabStrong, pos, rot);
				Instantiate (explodePrefab, pos, rot);
				
				GetComponent<AudioSource>().PlayOneShot(explosionGood);
				
				Destroy(collision.gameObject);
				
					
					forceForBullet.x = (forceForBullet.x + bCharacters.sideForceExploding) + sideForce;
					forceForBullet.y = (forceForBullet.y + bCharacters.upwardForceExploding) + upForce;
					forceForBullet.z = (forceForBullet.z + bCharacters.backwardForceExploding) + backForce;

				// The blast centres on the contact point and starts at explodePower; explodeTarget
				// scales it for slow motion.
				explodeTarget(explodeRadius, explodePower*1, rot, pos);
				
				
			}
	}
	
	void playSoundTargetHit() {
				// Integer Random.Range excludes its upper bound, so it gives 0, 1 or 2, one value
				// per clip.
				int targetHitFX = Random.Range(0,3);
				
				if (targetHitFX == 0) {
					GetComponent<AudioSource>().PlayOneShot(targethit1);
				}
				
				if (targetHitFX == 1) {
					GetComponent<AudioSource>().PlayOneShot(targethit2);
				}
				
				if (targetHitFX == 2) {
					GetComponent<AudioSource>().PlayOneShot(targethit3);
				}
	}
	
	void playSoundNinja() {
				// All three outcomes play ninjaShout through a temporary source at this object's
				// position, so the sound is not tied to this object's AudioSource.
				int targetNinjaF = Random.Range(0,3);
				
				if (targetNinjaF == 0) {
					AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
				}
				
				if (targetNinjaF == 1) {
					AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
				}
				
				if (targetNinjaF == 2) {
					AudioSource.PlayClipAtPoint(ninjaShout, transform.position);
				}
	}
	
	/// <summary>
	/// The blast uses the explodeRadius field and the expPow it is given; the expRad argument is
	/// not read.
	/// </summary>
	void explodeTarget(float expRad, float expPow, Quaternion rot, Vector3 pos ) {
		GetComponent<AudioSource>().PlayOneShot(explosionGood);
		camShake.explosionShake(0.5f, 0.2f, 100, 50f);

		// Slow motion widens the gap between base and current bullet speed. With base 1, current
		// 0.2 and compensateExplosive 10, the multiplier is 8, so power 25 becomes 200. At full
		// speed the gap is 0, and the clamp keeps power unchanged.
		float sloMoMultiplier = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
		
		if(sloMoMultiplier < 1) {
			sloMoMultiplier = 1;
		}
		
		expPow *= sloMoMultiplier;
		
		
		Vector3 explodingForce = pos;
		Collider[] colliders = Physics.OverlapSphere(explodingForce, explodeRadius);
		
		foreach(Collider hit in colliders)
		{
			// Colliders without a Rigidbody are skipped. The rest each get the same scaled power
			// at the contact point, lifted by explodeUpwards.
			if (hit && hit.GetComponent<Rigidbody>())
				hit.GetComponent<Rigidbody>().AddExplosionForce(expPow, explodingForce, explodeRadius, explodeUpwards);
		}
	}
	
}
