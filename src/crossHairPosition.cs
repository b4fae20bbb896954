/*
 * Each frame, probes straight ahead for objects tagged tin, targetSpot, explodingTin or dynamite
 * and uses DOTween to slide movingCenter along its local Z toward them. On a direct hit it tints
 * movingCenter with redTexture. An optional capsule cast, switched by capsuleRaycastOn, catches
 * targets slightly off the centre line and returns the sight to rest when it finds something else.
 * A thin raycast runs after it in the same frame, so its texture choice is applied last. Awake
 * reads a saved preference to show or hide the TargetGuide object.
 */
using UnityEngine;
using DG.Tweening;

public class crossHairPosition : MonoBehaviour {
	
	public Transform movingCrossHair;
	public Transform staticCrossHair;
	public Transform movingCenter;
	public float mainCrossHairOn = 6;
	public float bothCrossHairsOn = 8;
	public float movingCrossHairOn = 10;
	public LayerMask raycastLayer;
	public Texture redTexture;
	public Texture normTexture;
	public float movingCenterRestPos = 3f;
	public float tinDistance;
	
	public float sightOffset = 5.5f;
	public float targetDetectorWidth = 0.1f;
	
	[Header("Turn off for tightly grouped targets")]
	public bool capsuleRaycastOn = true;
	public int rayDistance = 15;
	
	GameObject tGuide;

	public bool targetGuideOn;

	GameObject[] guns;
	
	// Use this for initialization
	void Awake() {
		// A saved 0 turns the guide on and 1 turns it off; any other value keeps the inspector
		// value. An unset key reads as 0, so the guide starts on.
		int tGuideVal = PlayerPrefs.GetInt("guideSetting");
		print("target guide is really " + tGuideVal);
		if (tGuideVal == 0) {
			targetGuideOn = true;
		}
		if (tGuideVal == 1) {
			targetGuideOn = false;
		}		
		
		// If TargetGuide is absent, only the flag is set.
		tGuide = GameObject.Find("TargetGuide");
		if (tGuide != null) {
			if (targetGuideOn == true) {
				tGuide.SetActive(true);
			}
			else {
				tGuide.SetActive(false);
			}
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
 		
       
		RaycastHit capTarget;
		RaycastHit target;
		
		Vector3 p1 = transform.position;
        float distToGround = transform.position.z + 1f;
        // The capsule runs from this position to one unit further along world Z and is swept along
        // transform.forward for up to 20 units.
        Vector3 p2 = new Vector3(transform.position.x, transform.position.y, distToGround);
		
		if(capsuleRaycastOn) {
			if (Physics.CapsuleCast(p1, p2, targetDetectorWidth, transform.forward, out capTarget, 20f, raycastLayer)) {
				
			float tDist = capTarget.distance;
			
			// The sight stops sightOffset short of the hit: a hit at 8 units gives local Z 2.5
			// with the default 5.5. Hits within 2 units leave it where it is.
			float newTinDist = tDist - sightOffset;
			
			if (capTarget.collider.tag == "tin" || capTarget.collider.tag == "targetSpot" || capTarget.collider.tag == "explodingTin" || capTarget.collider.tag == "dynamite") {
				
				if(tDist > 2) {
					movingCenter.DOLocalMoveZ(newTinDist, 0.5f, false);
				}
			}
			else {
				// With the defaults the rest position is 3 - 5.5 = -2.5, reached over 2 seconds.
				movingCenter.DOLocalMoveZ(movingCenterRestPos - sightOffset, 2f, false);
				movingCenter.GetComponent<Renderer>().material.mainTexture = normTexture;
				
			}
			}
			
		}
		
		// A miss resets the texture, while a hit on a non-target leaves the texture as it was.
		if(Physics.Raycast(transform.position, transform.forward, out target, rayDistance, raycastLayer)) {
			tinDistance = target.distance;
			
			if(target.collider.tag == "tin" || target.collider.tag == "targetSpot" || target.collider.tag == "explodingTin" || target.collider.tag == "dynamite") {
				float newTinDist = tinDistance - sightOffset;
				
				if(tinDistance > 2) {
					movingCenter.DOLocalMoveZ(newTinDist, 0.5f, false);
				}
				
				movingCenter.GetComponent<Renderer>().material.mainTexture = redTexture;
			}
		}
		else {
			movingCenter.GetComponent<Renderer>().material.mainTexture = normTexture;
			
		}
	}
}
