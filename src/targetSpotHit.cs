/*
 * Reacts when a bullet hits this target. The bullet is destroyed, a linked object swings to a set
 * Y angle, and after a delay it swings back, at which point the shared spot collider is enabled
 * again. Awake looks the colliders up by scene name, so every instance works on the same objects
 * named targetSpot to targetSpot4. Optional flags add a cow animation, a hit sound and three rope
 * modes. Each rope mode deactivates this object, turns off one rope and sets a bandit escape bool
 * once every rope in its set is inactive.
 */
using UnityEngine;
using DG.Tweening;

public class targetSpotHit : MonoBehaviour {

	public Transform targetObjectToRotate;

	/// <summary>
	/// DORotate sets the world rotation to this absolute Y angle in degrees; it does not add to the
	/// current angle.
	/// </summary>
	public float objectRotateToAngle = -90f;

	/// <summary>
	/// Passed to DORotate as the tween duration in seconds, so a larger value gives a slower turn.
	/// </summary>
	public float rotateToSpeed = 3f;

	public float objectRotateBackToAngle;

	public float rotateBackSpeed = 4f;

	public float rotateDelay;

	BoxCollider spotCollider;

	BoxCollider spotCollider2;

	BoxCollider spotCollider3;
	
	BoxCollider spotCollider4;

	public bool controlCow;

	public Animator cowAnim;

	public string cowAnimBool;

	public bool targetRopes;

	public bool targetRopesWindmill;

	public bool targetRopesTotem;

	public Animator banditAnim;

	public GameObject rope1;

	public GameObject rope2;

	public GameObject rope3;

	public GameObject rope4;

	/// <summary>
	/// Selects the rope this target removes: 1 to 3 in the plain rope mode, 1 to 4 in the windmill
	/// and totem modes.
	/// </summary>
	public int ropeToKill = 1;

	public Transform tSpot;

	public bool useMultiSpots = true;

	public AudioClip targetHitSound;



	void Awake () {

		// GameObject.Find sees only active objects and returns null when nothing matches, and
		// calling GetComponent on that null throws.
		spotCollider = GameObject.Find ("targetSpot").GetComponent<BoxCollider>();

		// The extra colliders are needed only by totem ropes 2 to 4.
		if(useMultiSpots)
		{
			spotCollider2 = GameObject.Find ("targetSpot2").GetComponent<BoxCollider>();
			spotCollider3 = GameObject.Find ("targetSpot3").GetComponent<BoxCollider>();
			spotCollider4 = GameObject.Find ("targetSpot4").GetComponent<BoxCollider>();
		}

	}
	
	void OnCollisionEnter (Collision other) {
	
	
		// Any of the eight bullet tags counts as a hit. All other collisions reach the else branch
		// and return.
		if (other.gameObject.tag == "bulletStandard" || other.gameObject.tag == "bulletBoomer" || other.gameObject.tag == "bulletTwister" ||other.gameObject.tag == "bulletSplit" || other.gameObject.tag == "bulletSplit2" ||other.gameObject.tag == "bulletNinja" ||other.gameObject.tag == "bulletExploding" ||other.gameObject.tag == "bulletStrongman") 
		{



            Destroy(other.gameObject);	
			
			// OnComplete chains the return swing to the end of this tween.
			targetObjectToRotate.DORotate(new Vector3(0f,objectRotateToAngle,0f),rotateToSpeed).SetEase(Ease.OutCubic).OnComplete(tweenCompleted);
		

			if (controlCow == true)
			{
				cowAnim.SetBool(cowAnimBool, true);
			}

			if(targetHitSound != null)
			{
				// Requires an AudioSource on this object whenever a clip is assigned.
				GetComponent<AudioSource>().PlayOneShot(targetHitSound);
			}



			if(targetRopes == true)
			{
				// Deactivates this object at once, but the rest of this call still runs.
				disableTargetSpot();

				if(ropeToKill == 1)
				{
					rope1.SetActive(false);
				}
				else if(ropeToKill == 2)
				{
					rope2.SetActive(false);
				}


				else if(ropeToKill == 3)
				{
					rope3.SetActive(false);
				}

				// Checks all three ropes, so whichever rope target is hit last starts the escape.
				// For example, with ropes 1 and 3 already off, a hit with ropeToKill 2 leaves all
				// three inactive and sets nedEscape.
				if(rope1.activeSelf == false && rope2.activeSelf == false && rope3.activeSelf == false)
				{
					banditAnim.SetBool("nedEscape", true);
				}
			}

			if(targetRopesWindmill == true)
			{
				disableTargetSpot();

				if(ropeToKill == 1)
				{
					rope1.SetActive(false);
					

				}
				else if(ropeToKill == 2)
				{
					rope2.SetActive(false);
				}


				else if(ropeToKill == 3)
				{
					rope3.SetActive(false);

				}

				else if(ropeToKill == 4)
				{
					rope4.SetActive(false);
				}

				if(rope1.activeSelf == false && rope2.activeSelf == false && rope3.activeSelf == false && rope4.activeSelf == false)
				{
					print ("no ropes in scene, George escapes");
					banditAnim.SetBool("georgeEscape", true);
				}
			}

			if(targetRopesTotem == true)
			{

				// Each totem rope turns off its own numbered collider, so ropes 2 to 4 require
				// useMultiSpots to be true in Awake.
				if(ropeToKill == 1)
				{
					rope1.SetActive(false);

					disableTargetSpot();
					
				}
				else if(ropeToKill == 2)
				{
					rope2.SetActive(false);
					disableTargetSpot2();
				}
				
				
				else if(ropeToKill == 3)
				{
					rope3.SetActive(false);

					disableTargetSpot3();
					
				}
				
				else if(ropeToKill == 4)
				{
					rope4.SetActive(false);

					disableTargetSpot4();
				}
				
				if(rope1.activeSelf == false && rope2.activeSelf == false && rope3.activeSelf == false && rope4.activeSelf == false)
				{
					print ("no ropes in scene, Chilli escapes");
					banditAnim.SetBool("chilliEscape", true);
				}

			}
			
						

		}
		else
		{
			return;
		}
		

		// Totem targets skip this step. A plain target turns off the shared collider here and
		// swings tSpot out together with the main object.
		if(targetRopesTotem == false)
		{
		
		if(spotCollider != null)
		{
			print("null this bastard");
			spotCollider.enabled = false;

			tSpot.DORotate(new Vector3(0f,objectRotateToAngle,0f),rotateToSpeed).SetEase(Ease.OutCubic);
		}

		}

	}

	void tweenCompleted ()
	{
		// Both return tweens share the same delay and duration, so they finish together. Only this
		// tween's completion enables the collider again.
		targetObjectToRotate.DORotate(new Vector3(0f,objectRotateBackToAngle,0f),rotateBackSpeed).SetEase(Ease.InOutCubic).SetDelay(rotateDelay).OnComplete(showTargetSpot);

		tSpot.DORotate(new Vector3(0f,objectRotateBackToAngle,0f),rotateBackSpeed).SetEase(Ease.InOutCubic).SetDelay(rotateDelay);
	}

	void showTargetSpot ()
	{
		spotCollider.enabled =true;
	}

	public void enableTargetSpot ()
	{
		spotCollider.enabled =true;
		
		gameObject.SetActive(true);
	}

	public void disableTargetSpot ()
	{
		spotCollider.enabled =false;
		
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Like disableTargetSpot, but it turns off the second collider; the third and fourth variants
	/// follow the same pattern.
	/// </summary>
	public void disableTargetSpot2 ()
	{
		spotCollider2.enabled =false;
		
		gameObject.SetActive(false);
	}

	public void disableTargetSpot3 ()
	{
		spotCollider3.enabled =false;
		
		gameObject.SetActive(false);
	}

	public void disableTargetSpot4 ()
	{
		spotCollider4.enabled =false;
		
		gameObject.SetActive(false);
	}


}
