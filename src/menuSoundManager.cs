/*
 * Plays menu voice and effect clips as one-shots on the AudioSource that the attribute guarantees,
 * and picks the game-type announcement from levelManager's mode flags. The stage music methods
 * only print.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



[RequireComponent(typeof(AudioSource))]
public class menuSoundManager : MonoBehaviour 
{
	AudioSource stage01west;
	AudioSource stage02hauntin;
	AudioSource stage03space;
	AudioSource gunShot;


	public AudioClip cheering;
	public AudioClip getReady;
	public AudioClip go;
	public AudioClip gunfire;
	public AudioClip banditgame;
	public AudioClip losetins;
	public AudioClip smashsauce;
	public AudioClip limitedbullets;
	public AudioClip killalltins;



	public bool playMenuLevelTunes;
	levelManager lManager;

	void Awake()
	{		
		// Looked up by name, so an active gameController with a levelManager must exist when this
		// Awake runs.
		lManager = GameObject.Find ("gameController").GetComponent<levelManager>();

	}

	void Start () 
	{
		AudioSource[] fetchSound = GetComponents<AudioSource>();
	}

	public void stage01music()
	{
		print ("play stage 01");
	}

	public void stage02music()
	{
		print ("play stage 02");
	}

	public void stage03music()
	{
		print ("play stage 03");
	}

	public void gunShotShoot()
	{
		// GetComponent returns the first AudioSource on the object, so every clip shares it;
		// PlayOneShot lets overlapping clips play together.
		GetComponent<AudioSource> ().PlayOneShot (gunfire);
	}


	public void cheers()
	{
		GetComponent<AudioSource> ().PlayOneShot (cheering);
	}

	public void getReadyVoice()
	{
		GetComponent<AudioSource> ().PlayOneShot (getReady);
	}

	public void goVoice()
	{
		GetComponent<AudioSource> ().PlayOneShot (go);
	}


	/// <summary>
	/// The flags are checked in a fixed order and only the first match plays: saveBanditGame,
	/// dontLoseTins, dontKillJack, LimitedBullets, KillAllTins. If none is set, nothing plays.
	/// </summary>
	public void gameType()
	{		
		if (lManager.saveBanditGame == true)
		{
			GetComponent<AudioSource> ().PlayOneShot (banditgame);			
		}

		else if (lManager.dontLoseTins == true)
		{		
			GetComponent<AudioSource> ().PlayOneShot (losetins);			
		}

		else if (lManager.dontKillJack == true)
		{
			GetComponent<AudioSource> ().PlayOneShot (smashsauce);			
		}

		else if (lManager.LimitedBullets == true)
		{
			GetComponent<AudioSource> ().PlayOneShot (limitedbullets);			
		}

		else if (lManager.KillAllTins == true)
		{
			GetComponent<AudioSource> ().PlayOneShot (killalltins);			
		}
	}


}
