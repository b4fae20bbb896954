/*
 * Builds up explosion settings as a fuse passes named trigger colliders. Each of collider01 to
 * collider10 lights its matching flame, plays the fuse clip at this position, removes that
 * collider component, and adds 0.1 to the radius, 10 to the power and 0.3 to the upward value.
 * After every trigger, matched or not, the running totals are copied to bulletCharacters. Start
 * zeroes bulletCharacters' values, and this component's own totals start at zero as field
 * defaults.
 */
using UnityEngine;

public class stickCollisionExplosive : MonoBehaviour {
	private bulletCharacters bCharacters;
	public GameObject flame1;
	public GameObject flame2;
	public GameObject flame3;
	public GameObject flame4;
	public GameObject flame5;
	public GameObject flame6;
	public GameObject flame7;
	public GameObject flame8;
	public GameObject flame9;
	public GameObject flame10;
	/// <summary>
	/// Running totals that only grow; after all ten colliders they reach about 1.0 radius, 100
	/// power and 3.0 upward.
	/// </summary>
	private float explodeRadius;
	private float explodePower;
	private float explodeUpwards;
	public AudioClip fuse;

	// Use this for initialization
	void Start () {
		// Clears the shared values so bulletCharacters reports no explosion until the first
		// collider is reached.
		bCharacters = GameObject.Find ("gameController").GetComponent<bulletCharacters> ();
		bCharacters.explodePower = 0;
		bCharacters.explodeRadius = 0;
		bCharacters.explodeUpwards = 0;
	}
	
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		
		// Names must match exactly; any other collider changes nothing here but still reaches the
		// copy at the end.
		if(coll.name == "collider01")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame1.SetActive(true);
			// Destroy removes only the Collider2D component, not its GameObject, so that collider
			// cannot add to the totals again.
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider02")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame2.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider03")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame3.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider04")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame4.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider05")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame5.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider06")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame6.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider07")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame7.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider08")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame8.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider09")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame9.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}
		
		if(coll.name == "collider10")
		{
			AudioSource.PlayClipAtPoint(fuse, transform.position);
			flame10.SetActive(true);
			Destroy(coll);
			explodeRadius = explodeRadius + 0.1f;
			explodePower = explodePower + 10;
			explodeUpwards = explodeUpwards + 0.3f;
		}

		print ("explode radius = " + explodeRadius);
		print ("explode power = " + explodePower);

		// Overwrites whatever bulletCharacters holds, including the zeros set in Start.
		bCharacters.explodeRadius = explodeRadius;
		bCharacters.explodePower = explodePower;
		bCharacters.explodeUpwards = explodeUpwards;
	
	}
}
