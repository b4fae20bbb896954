/*
 * Handles projectiles landing on this surface. Ordinary bullet tags, including split and ninja
 * bullets, always leave a shot and smoke effect, play a random hit sound and are destroyed.
 * Exploding bullets and exploding tins spawn an explosion prefab 0.1 above the contact point and
 * push nearby rigidbodies through explodeTarget. Tins are deactivated instead of destroyed. Awake
 * looks up the shared components on gameController.
 */
using UnityEngine;

public class groundCollision : MonoBehaviour {
	
	bulletCharacters bCharacters;
	
	bulletTime bTime;
	
	cameraGunShake camShake;
	
	scoreManager scrManager;
	
	[Header("Target Visual Effect")]
	public Transform shotPrefab;
	public Transform shotPrefabStrong;
	public Transform smokePrefab;
	public Transform explodePrefab;
	
	[Header("Target Audio")]
	public AudioClip targethit1;
	public AudioClip targethit2;
	public AudioClip targethit3;
	
	public AudioClip explosionGood;
	public AudioClip boing;
	
	public float explodeUpwards;

	[Header("Target Force Multiplier // for different targets")]
	public float upForce;
	public float backForce;
	public float sideForce;

	[Header("Explode setting (exploding bullet)")]
	public float explodeRadius = 0.2f;
	public float explodePower = 25f;
    public float canExplodeRadius = 1f;
    
	[Header("Slow-motion Force Compensation // '10'")]
	public float compensateExplosive = 10f;
	/// <summary>
	/// gameController must carry scoreManager, bulletCharacters, bulletTime and cameraGunShake.
	/// Resolving them in Awake has them ready for the first collision.
	/// </summary>
	void Awake () {
		scrManager = GameObject.Find("gameController").GetComponent<scoreManager>();
		bCharacters = scrManager.GetComponent<bulletCharacters>();
		bTime = scrManager.GetComponent<bulletTime>();
		camShake = scrManager.GetComponent<cameraGunShake>();
	}
	
	void OnCollisionEnter (Collision collision)
	{
		// Unlike exploding hits, these bullets produce no blast and push no other bodies.
		if (collision.gameObject.tag == "bulletStandard" || 
			collision.gameObject.tag == "bulletBoomer" || 
			collision.gameObject.tag == "bulletTwister" ||
			collision.gameObject.tag == "bulletSplit" ||
			collision.gameObject.tag == "bulletSplit2" ||
			collision.gameObject.tag == "bulletNinja" ||
			collision.gameObject.tag == "bulletStrongman")

		{	
				ContactPoint contact = collision.contacts[0];
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 pos = contact.point;

					Instantiate (shotPrefab, pos, rot);
					Instantiate (smokePrefab, pos, rot);
              		playSoundTargetHit();
				Destroy(collision.gameObject);
			}

		if (collision.gameObject.tag == "bulletExploding") {
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			
			Vector3 forceForBullet = contact.normal * bCharacters.bulletForceExploding;
			
			pos.y += 0.1f;
			Instantiate (explodePrefab, pos, rot);
			
			Destroy(collision.gameObject);
			
			
			
				
				
				forceForBullet.x = (forceForBullet.x + bCharacters.sideForceExploding) + sideForce;
				forceForBullet.y = (forceForBullet.y + bCharacters.upwardForceExploding) + upForce;
				forceForBullet.z = (forceForBullet.z + bCharacters.backwardForceExploding) + backForce;

			explodeTarget(explodeRadius, explodePower * 1, rot, pos);
		
			
		}
		

		if (collision.gameObject.tag == "explodingTin") {
			ContactPoint contact = collision.contacts[0];
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			
			Vector3 forceForBullet = contact.normal * bCharacters.bulletForceExploding;
			
			print("explode tin hit floor");
			Instantiate (shotPrefabStrong, pos, rot);
			// The tin is hidden rather than destroyed, so the object stays in the scene and can be
			// re-enabled.
			collision.gameObject.SetActive(false);
			
			pos.y += 0.1f;
			Instantiate (explodePrefab, pos, rot);
			
			
			forceForBullet.x = (forceForBullet.x + bCharacters.sideForceExploding) + sideForce;
			forceForBullet.y = (forceForBullet.y + bCharacters.upwardForceExploding) + upForce;
			forceForBullet.z = (forceForBullet.z + bCharacters.backwardForceExploding) + backForce;
			// The tin's blast uses the same radius, power and slow-motion scaling as an exploding
			// bullet.
			explodeTarget(explodeRadius, explodePower*1, rot, pos);
		}
    }

	
	void playSoundTargetHit() {
				// Random.Range(0,3) returns 0, 1 or 2, picking one of the three clips.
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
	
	/// <summary>
	/// The sphere uses explodeRadius to find bodies, but the force falls off over canExplodeRadius.
	/// </summary>
	void explodeTarget(float expRad, float expPow, Quaternion rot, Vector3 pos ) {
		GetComponent<AudioSource>().PlayOneShot(explosionGood);
		camShake.explosionShake(0.5f, 0.2f, 100, 50f);
		
		
		// Example: base 1, current 0.5 and compensateExplosive 10 give 5, so power 25 becomes 125.
		// A zero or negative gap clamps to 1.
		float sloMoMultiplier = (bTime.BulSpeedBase - bTime.BulSpeedCurrent) * compensateExplosive;
		
		if(sloMoMultiplier < 1) {
			sloMoMultiplier = 1;
		}
		
		expPow *= sloMoMultiplier;

		Vector3 explodingForce = pos;
		// With the defaults, bodies are found within 0.2, but a body 0.15 away still gets most of
		// expPow because the falloff spans 1.
		Collider[] colliders = Physics.OverlapSphere(explodingForce, explodeRadius);
		
		foreach(Collider hit in colliders)
		{
			// Colliders without a Rigidbody are ignored.
			if (hit && hit.GetComponent<Rigidbody>())
				hit.GetComponent<Rigidbody>().AddExplosionForce(expPow, explodingForce, canExplodeRadius, explodeUpwards);
		}
	}
}
