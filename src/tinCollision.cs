/*
 * Reacts when a tin is hit. It plays a sound on contact with the ground or with another tin. For
 * each of three bullet tags, it spawns shot and smoke effects at the first contact point, plays
 * random tin sounds, destroys the bullet, and kicks the tin with a push and a spin built from that
 * bullet type's settings in bulletCharacters. The three bullet branches differ only in which
 * settings they read.
 */
using UnityEngine;


public class tinCollision : MonoBehaviour {

public bulletCharacters bCharacters;

public AudioClip tinhit1;
public AudioClip tinhit2;
public AudioClip tinhit3;
public AudioClip peown1;
public AudioClip peown2;
public AudioClip peown3;
public AudioClip groundhit;

public Transform shotPrefab;
public Transform smokePrefab;
private Transform sparks;


		 void Start() {
		 }

		 void Update() {

	    }

		 
		void OnCollisionEnter(Collision collision) {
		
			if (collision.gameObject.tag == "ground") {
				playSoundGroundHit();
			}
		
		   if (collision.gameObject.tag == "tin") {
			  GetComponent<AudioSource>().PlayOneShot(tinhit1);
			}
		
			if (collision.gameObject.tag == "bulletStandard") {
			  // Only the first contact is used. The effects point out of the surface, because
			  // FromToRotation turns the prefab's up axis onto the contact normal.
			  ContactPoint contact = collision.contacts[0];
			  Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			  Vector3 position = contact.point;
			  // Both forces start along the contact normal, scaled by the bullet's strength. The
			  // push then gets fixed side, upward and backward offsets in world axes. For example,
			  // normal (0,0,1) with force 5 and offsets 1, 2, 0 gives (1, 2, 5).
			  Vector3 upForce = contact.normal * bCharacters.bulletForceStandard;
			  Vector3 spForce = contact.normal * bCharacters.spinForceStandard;			  
			
			  Instantiate(shotPrefab, position, rotation);

			  Instantiate(smokePrefab, position, rotation);
				
			  playSoundTinHit();
			
			  // Destroy removes the bullet at the end of the frame. The contact values used below
			  // were already copied into locals.
			  Destroy(collision.gameObject);
						
			  upForce.x = upForce.x + bCharacters.sideForceStandard;
			  upForce.y = upForce.y + bCharacters.upwardForceStandard;
			  upForce.z = upForce.z + bCharacters.backwardForceStandard;
			
			  tinForce(upForce, spForce);
			}


			if (collision.gameObject.tag == "bulletTwister") {
			  ContactPoint contact = collision.contacts[0];
			  Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			  Vector3 position = contact.point;
			  Vector3 upForce = contact.normal * bCharacters.bulletForceTwister;
			  Vector3 spForce = contact.normal * bCharacters.spinForceTwister;	

			  Instantiate(smokePrefab, position, rotation);

			  Instantiate(shotPrefab, position, rotation);
			
			  playSoundTinHit();
			
 			  Destroy(collision.gameObject);			
		
			  upForce.x = upForce.x + bCharacters.sideForceTwister;
			  upForce.y = upForce.y + bCharacters.upwardForceTwister;
			  upForce.z = upForce.z + bCharacters.backwardForceTwister;
			
			  tinForce(upForce, spForce);
		}

			if (collision.gameObject.tag == "bulletStrongman") {
			  ContactPoint contact = collision.contacts[0];
			  Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			  Vector3 position = contact.point;
			  Vector3 upForce = contact.normal * bCharacters.bulletForceStrongman;
			  Vector3 spForce = contact.normal * bCharacters.spinForceStrongman;
			 
			  Instantiate(smokePrefab, position, rotation);
			  
			  Instantiate(shotPrefab, position, rotation);              
 			              
			  playSoundTinHit();
			 
			  Destroy(collision.gameObject);			
			
			  upForce.x = upForce.x + bCharacters.sideForceStrongman;
			  upForce.y = upForce.y + bCharacters.upwardForceStrongman;
			  upForce.z = upForce.z + bCharacters.backwardForceStrongman;
			
			  tinForce(upForce, spForce);
		}
		
		}

	
		/// <summary>
		/// Both are impulses, so the effect is the same whatever the frame rate. Torque is applied
		/// in world axes, the axes of the contact normal it is built from.
		/// </summary>
		void tinForce(Vector3 upForce, Vector3 spForce) {
		
			GetComponent<Rigidbody>().AddForce(upForce, ForceMode.Impulse);
			GetComponent<Rigidbody>().AddTorque(spForce, ForceMode.Impulse);
		}
		
	void playSoundGroundHit() {
		GetComponent<AudioSource>().PlayOneShot(groundhit);	
		}

	void playSoundTinHit() {
		// Integer Random.Range excludes 3, so each clip in a set has an equal chance. One tin clip
		// and one peown clip then play together as overlapping one-shots.
		int chooseTin = Random.Range(0, 3);
	
			if (chooseTin == 0) {
		  		GetComponent<AudioSource>().PlayOneShot(tinhit1);	
				} else if (chooseTin == 1) {
		  		GetComponent<AudioSource>().PlayOneShot(tinhit2);	
				} else if (chooseTin == 2) {
		  		GetComponent<AudioSource>().PlayOneShot(tinhit3);	
				} 
	
	int choosePeown = Random.Range(0, 3);
	
			if (choosePeown == 0) {
		  		GetComponent<AudioSource>().PlayOneShot(peown1);	
				} else if (choosePeown == 1) {
		  		GetComponent<AudioSource>().PlayOneShot(peown2);	
				} else if (choosePeown == 2) {
		  		GetComponent<AudioSource>().PlayOneShot(peown3);	
				} 	
		
		}		

}
