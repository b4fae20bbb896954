/*
 * Relays four calls to the animationCues component, one of them under a different name.
 */
using UnityEngine;

public class octoLookR : MonoBehaviour {

	public animationCues animCues;

	public void octoLookRight()
	{
		animCues.octoLookRight ();
	}

	public void octoLookBehind()
	{
		animCues.octoLookBehind ();
	}

	public void octoEat01()
	{
		animCues.octoEat1 ();
	}

	public void octoStart()
	{
		animCues.octoStart ();
	}
}
