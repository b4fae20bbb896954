/*
 * Turns a linked object by a quarter turn each time a bullet hits this spot, to the left or right
 * depending on rotateTotemLeft. While the turn runs, the spot collider, this object and up to four
 * eye objects are switched off. The tween's completion switches them back on, so a new hit can
 * only land after the previous turn has ended.
 */
using UnityEngine;
using DG.Tweening;

public class targetSpotHitOneWay : MonoBehaviour {

	public Transform targetObjectToRotate;
	
	public float rotateToSpeed = 3f;

	BoxCollider spotCollider;

	float currentPoleAngleValue = 180f;

	public bool rotateTotemLeft = true;

	Vector3 currentPoleAngle;
	public float setPoleRotateAngle;

	public bulletCharacters bCharacter;

	public GameObject eye1;

	public GameObject eye2;

	public GameObject eye3;

	public GameObject eye4;

	public AudioClip targetHitSound;



	void Awake () {
		
		// Found by name, so the collider may belong to another object, and Find sees only active
		// objects.
		spotCollider = GameObject.Find ("targetSpotSpiralTarget").GetComponent<BoxCollider>();

		currentPoleAngleValue = setPoleRotateAngle;


		
	}
	
	void OnCollisionEnter (Collision other) {
		
		
		if (other.gameObject.tag == "bulletStandard" || other.gameObject.tag == "bulletBoomer" || other.gameObject.tag == "bulletTwister" ||other.gameObject.tag == "bulletSplit" || other.gameObject.tag == "bulletSplit2" ||other.gameObject.tag == "bulletNinja" ||other.gameObject.tag == "bulletExploding" ||other.gameObject.tag == "bulletStrongman") 
		{
            
			disableTargetSpot();
			
			// LocalAxisAdd adds this value to the current local rotation, so hits accumulate.
			// Starting from a Y angle of 0, three left hits give 90, 180 and 270.
			currentPoleAngleValue = 90f;


            if (rotateTotemLeft == true )
			{
				
				targetObjectToRotate.DORotate(new Vector3(0f,currentPoleAngleValue,0f),rotateToSpeed,RotateMode.LocalAxisAdd).SetEase(Ease.OutCubic).OnComplete(enableTargetSpot);
				
			}
			else 
				
			{
				
				targetObjectToRotate.DORotate(new Vector3(0f,-currentPoleAngleValue,0f),rotateToSpeed,RotateMode.LocalAxisAdd).SetEase(Ease.OutCubic).OnComplete(enableTargetSpot);
				
			}
			


			// Only a bullet is removed and sounds the hit. The spot is already inactive, so the
			// sound plays at its position rather than from its own source.
			Destroy(other.gameObject);

			if(targetHitSound != null)
			{
				AudioSource.PlayClipAtPoint(targetHitSound, transform.position);
			}
		}

	}

	public void enableTargetSpot ()
	{
		spotCollider.enabled =true;
		
		gameObject.SetActive(true);

		// Every eye is optional, and empty slots are skipped.
		if(eye1 != null)
		{
			eye1.SetActive(true);
		}

		if(eye2 != null)
		{
			eye2.SetActive(true);
		}

		if(eye3 != null)
		{
			eye3.SetActive(true);
		}

		if(eye4 != null)
		{
			eye4.SetActive(true);
		}
	}

	public void disableTargetSpot ()
	{
		spotCollider.enabled =false;

        gameObject.SetActive(false);

		if(eye1 != null)
		{
			eye1.SetActive(false);
		}

		if(eye2 != null)
		{
			eye2.SetActive(false);
		}

		if(eye3 != null)
		{
			eye3.SetActive(false);
		}

		if(eye4 != null)
		{
			eye4.SetActive(false);
		}
	}


}
