/*
 * Shapes knot 2 of the MegaShape line that draws a bullet's path, and for type 6 also knots 1 and
 * 3. bulletPathCurve tweens the knot and its handles toward new values and records the bullet
 * type. Update then writes the current values into the spline each frame, with depth overrides for
 * types 4 and 6. killTweens stops those tweens by id, and changePointTo sets the knot directly.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class targetPoint : MonoBehaviour {

public float moveSpeed = 0.02f;

	public Vector3 targetP;
	public Vector3 targetPin;
	public Vector3 targetPout;
	
	public Vector3 currentTargetP;
	public Vector3 targetTargetP;
	
	public Vector3 targetTargetPnewEnd;
	public Vector3 targetTargetPnewOutEnd;
	
	private int bulletType;

	private int multiplication = 6;

	 public MegaShapeLine Mshape;
	 
private bulletManager bManager;
 public float tinDist;

	private crossHairPosition chPosition;

		private float targetTemp;
	private float targetTempIn;
		private float targetTempOut;
		private float targetTempInEnd;
		private float targetTempOutEnd;


	// Use this for initialization
	void Start () {

		chPosition = GameObject.Find("dev_gun").GetComponent<crossHairPosition>();
		
		bManager = GameObject.Find("gameController").GetComponent<bulletManager>();

		}


/// <summary>
/// Each tween lasts moveSpeed times 6, which is 0.12 seconds with the defaults. Five target depths
/// are stored, but only the two end-handle depths are read back later.
/// </summary>
public void bulletPathCurve(Vector3 targetPnew, Vector3 targetPnewIn, Vector3 targetPnewOut, bool trailOn, Vector3 targetPnewInEnd, Vector3 targetPnewOutEnd, int bType) {
		
				targetTemp = targetPnew.z;
				targetTempIn = targetPnewIn.z;
				targetTempOut = targetPnewOut.z;
				targetTempInEnd = targetPnewInEnd.z;
				targetTempOutEnd = targetPnewOutEnd.z;
		
		DOTween.To(()=> targetP, x=> targetP = x, targetPnew, moveSpeed*multiplication).SetId("tarP");	
		
		DOTween.To(()=> targetPin, x=> targetPin = x, targetPnewIn, moveSpeed*multiplication).SetId("tarPin");	
		
		DOTween.To(()=> targetPout, x=> targetPout = x, targetPnewOut, moveSpeed*multiplication).SetId("tarPout");	
		
			
		DOTween.To(()=> targetTargetPnewEnd, x=> targetTargetPnewEnd = x, targetPnewInEnd, moveSpeed*multiplication).SetId("tarPinEnd");	
		
		DOTween.To(()=> targetTargetPnewOutEnd, x=> targetTargetPnewOutEnd = x, targetPnewOutEnd, moveSpeed*multiplication).SetId("tarPoutEnd");			
			
			Mshape.animate = trailOn;
			Mshape.makeMesh = trailOn;
								
			bulletType = bType;
	}

	/// <summary>
	/// DOTween ids are global, so this stops these tweens on every targetPoint, not only this one.
	/// False leaves the values where they stopped instead of jumping to the end.
	/// </summary>
	public void killTweens() {
		DOTween.Kill("tarP", false);
		DOTween.Kill("tarPin", false);
		DOTween.Kill("tarPout", false);
		DOTween.Kill("tarPinEnd", false);
		DOTween.Kill("tarPoutEnd", false);		
	}

	
	// Update is called once per frame
	public void Update () {
		
		if (bulletType == 6) {
			// For type 6, depth follows the live target distance each frame and overrides the
			// tweened z. For example, a distance of 12 puts the knot at z 8, its in handle at 5
			// and its out handle at 8.5.
			tinDist = bManager.TARGETDistance;
				
				//// TARGET DISTANCE
				targetP.z = tinDist/1.5f;
				
				targetPin.z = (tinDist/1.5f) - (tinDist/4f);
				targetPout.z = (tinDist/1.5f) + 0.5f;

				targetTargetPnewEnd.z = targetTempInEnd;
				// Each end handle keeps the depth it was given.
				targetTargetPnewOutEnd.z = targetTempOutEnd;
				
				Mshape.SetKnot(0, 2, targetP, targetPin, targetPout);
				// Knot 1 sits on the axis at an eighth of the distance. Knot 3 sits at the full
				// distance and uses the tweened end handles with their stored depths.
				Mshape.SetKnot(0, 1, new Vector3(0, 0, tinDist/8), new Vector3(0, 0, tinDist/8 - 0.5f), new Vector3(0, 0, tinDist/8 + 0.5f));
				Mshape.SetKnot(0, 3, new Vector3(0, 0, tinDist), targetTargetPnewEnd, targetTargetPnewOutEnd);
				
				
				
	} 


		if(bulletType == 4) {
			// Type 4 pins the knot at depth 6. When only horizontal splits are allowed, it also
			// flattens the knot and both handles onto y 0.
			targetP.z = 6;
			
			if (bManager.splitHorizontalOnly) {
			
				targetP.y = 0; targetPin.y = 0; targetPout.y = 0;
			
			}
				
			Mshape.SetKnot(0, 2, targetP, targetPin, targetPout);
			} 
			
		if(bulletType == 0) {
		
			Mshape.SetKnot(0, 2, targetP, targetPin, targetPout);

		}
	
	}
	
	
	public void changePointTo(Vector3 knotPos, Vector3 handleIn, Vector3 handleOut) {
		targetP = knotPos;
		targetPin = handleIn;
		targetPout = handleOut;

	}
}
