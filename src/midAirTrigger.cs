/*
 * Awards the moving-target score and a cheer when a bullet hits this tin before it has touched the
 * ground. A hit counts only when few colliders overlap a small sphere around the tin, with one
 * more allowed when both halves of a split bullet are present.
 */
using UnityEngine;

public class midAirTrigger : MonoBehaviour {

	/// <summary>
	/// Set on the first contact with targetGround and never cleared here, so no later hit scores.
	/// </summary>
	public bool tinHasHitFloor;

	private float radius = 0.15f;

	private Collider[] colliders;

	private int colliderNumber;
	private int splitColliderNumber;


	private scoreManager scrManager;
	private soundManager sManager;

	void Awake()
	{
		scrManager = GameObject.Find ("gameController").GetComponent<scoreManager>();
		sManager = scrManager.GetComponent<soundManager> ();

		colliderNumber = 3;
		splitColliderNumber = 4;
	}

	void scoreMidAir()
	{
		scrManager.addScore (scrManager.movingTargetValue);
		sManager.Cheers ();
	}



	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "targetGround")
		{
			tinHasHitFloor = true;
		}

		// The sphere has a 0.15 radius around the tin's position; its count separates a lone
		// mid-air hit from one touching other objects.
		colliders = Physics.OverlapSphere (this.transform.position, radius);

		if (tinHasHitFloor == false) 
		{
			if (other.tag == "bulletStandard" || other.tag == "bulletTwister" || other.tag == "bulletBoomer" ||
				other.tag == "bulletStrongman" || other.tag == "bulletNinja" || other.tag == "bulletExploding") 
			{
				if (colliders.Length <= colliderNumber) 
				{
					print ("MID-AIR SHOT!");
					scoreMidAir ();
					return;

				} else if (colliders.Length > colliderNumber) 
				{
					print ("I'm touching something - non split");
				}
			}
		}

		if (tinHasHitFloor == false) 
		{
			// A bulletSplit2 collider nearby raises the limit to 4, so 4 overlaps still score;
			// without one, the block below scores only at 3 or fewer.
			if (other.tag == "bulletSplit") 
			{

				for (var i = 0; i < colliders.Length; i++) 
				{
					if (colliders [i].tag == "bulletSplit2") 
					{

						if (colliders.Length <= splitColliderNumber) {
							print ("MID-AIR SHOT!");
							scoreMidAir ();
							return;

						} else if (colliders.Length > splitColliderNumber) {
							print ("I'm touching something");
						}

						print ("2 split colliders hitting");
					}
				}
			}
		}


		if (tinHasHitFloor == false) 
		{
			if (other.tag == "bulletSplit") 
			{

				for (var i = 0; i < colliders.Length; i++) 
				{
					if (colliders [i].tag != "bulletSplit2") 
					{

						if (colliders.Length <= colliderNumber) 
						{
							print ("MID-AIR SHOT!");
							scoreMidAir ();
							return;

						} else if (colliders.Length > colliderNumber) 
						{
							print ("I'm touching something");
						}
					}
				}
			}
		}
	}
}
