/*
 * Forwards three stage-music calls to the assigned menuSoundManager, whose methods only print.
 */
using UnityEngine;

public class menuSounds : MonoBehaviour
{

	public menuSoundManager mSoundManager;

	void Start ()
	{

	}

	public void playStage01music()
	{
		mSoundManager.stage01music ();
	}

	public void playStage02music()
	{
		mSoundManager.stage02music ();
	}

	public void playStage03music()
	{
		mSoundManager.stage03music ();
	}
}
