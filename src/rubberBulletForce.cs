/*
 * On start, pushes the body forward along its own axis and detaches it from its parent; on any
 * collision it enables gravity and plays a sound.
 */
using UnityEngine;

public class rubberBulletForce : MonoBehaviour {

	public AudioClip boing;
	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 100f, ForceMode.Force);
		transform.parent = null;
	}

	void OnCollisionEnter(Collision colBullet)
	{
		Debug.Log ("bullet Hit");
		GetComponent<Rigidbody>().useGravity = true;
		AudioSource.PlayClipAtPoint (boing, transform.position);
	}
}
