/*
 * Reads the stored sound preference, shows or hides a toggle object to match it, and mutes or
 * unmutes the music source; the remaining methods play one-shot clips, some chosen at random. The
 * preference is an integer under the key "playSounds", where 1 means on and 0 means off. Awake
 * splits the object's AudioSource components by position, so the object needs at least two.
 * gameSoundsOn only drives the music volume here, and the one-shot methods play whatever its value
 * is. The one-shot methods fetch the source through GetComponent<AudioSource>() and not through
 * the stored fields.
 */
using UnityEngine;
using System;

public class soundManager : MonoBehaviour {

	/// <summary>
	/// Shown when sound is off and hidden when it is on. Awake checks it for null, but toggleSound
	/// expects it to be assigned.
	/// </summary>
	public GameObject soundToggle;
	/// <summary>
	/// Mirrors the stored preference; it is set in Awake and by both toggle methods.
	/// </summary>
	public bool gameSoundsOn;
	public AudioClip booing;
	public AudioClip cheers;
	public AudioClip jackpot;
	public AudioClip dabomb;
	public AudioClip wutah;
	public AudioClip cartPassby;
	public AudioClip cowSound01;
	public AudioClip signalArm;
	public AudioClip ringBonus;
	public AudioClip levelMusic;

	public AudioClip zombie01;
	public AudioClip zombie02;
	public AudioClip zombie03;
	public AudioClip zombie04;
	public AudioClip zombie05;
	public AudioClip zombieDie01;
	public AudioClip zombieDie02;
	public AudioClip zombieDie03;
	public AudioClip barrelSpinShort;
	public AudioClip barrelSpinLong;
	public AudioClip stageFartinBegins;
	public AudioClip waterSplosh1;
	public AudioClip waterSplosh2;
	public AudioClip waterSplosh3;
	public AudioClip sharkyBite;
	public AudioClip sharkyBreach;
	public AudioClip tentacleSound01;
	public AudioClip tentacleSound02;
	public AudioClip tentacleLargeSplashSFX1;
	public AudioClip tentacleLargeSplashSFX2;
	public AudioClip octoHurt1;
	public AudioClip octoHurt2;
	public AudioClip octoHurt3;
	public AudioClip octoHurt4;

	public AudioClip gunshot;

	private AudioSource audio;
	/// <summary>
	/// Filled in Awake with every AudioSource on this object, in component order.
	/// </summary>
	public AudioSource[] sounds;
	//Store Music Effect in Variable 1
	public AudioSource musicFX;
	//Store Noise Effect in Variable 2
	public AudioSource noiseFX;
	



	// Use this for initialization
	public void Awake () 
	{
		//Build the Audio Source Array and store each in it's respective Variable
		this.sounds = this.GetComponents<AudioSource>();
		// Indexes 0 and 1 must exist; with fewer than two sources these lines throw
		// IndexOutOfRangeException.
		noiseFX = this.sounds[0];
		musicFX = this.sounds[1];



		// Defaults to 1, sound on, when the key has never been written.
		int playSounds = PlayerPrefs.GetInt ("playSounds",1);
		print ("sound is 1 on 0 off | " + playSounds);
		// Values other than 0 and 1 match neither branch, which leaves gameSoundsOn at its
		// serialized value.
		if (playSounds == 0) {
			gameSoundsOn = false;
			if(soundToggle != null)
			{
				soundToggle.SetActive(true);
			}
		}
		
		if (playSounds == 1) {
			gameSoundsOn = true;
			if(soundToggle != null)
			{
				soundToggle.SetActive(false);
			}
		}

		// Only the music source is muted; the noise source keeps its volume.
		if (gameSoundsOn) {
			musicFX.volume = 1;
				}
		else
		{
			musicFX.volume = 0;
		}


		PlayerPrefs.Save ();


	}
	
	
	public void Booing()
	{
		this.GetComponent<AudioSource>().PlayOneShot(booing);
	}

	public void Cheers()
	{
		this.GetComponent<AudioSource>().PlayOneShot(cheers);
	}

	public void Jackpot()
	{
		this.GetComponent<AudioSource>().PlayOneShot(jackpot);
	}
	public void Dabomb()
	{
		this.GetComponent<AudioSource>().PlayOneShot(dabomb);
	}
	public void Wutah()
	{
		this.GetComponent<AudioSource>().PlayOneShot(wutah);
	}
	public void gunShot()
	{
		this.GetComponent<AudioSource>().PlayOneShot(gunshot);
	}
	public void CartPassby()
	{
		this.GetComponent<AudioSource>().PlayOneShot(cartPassby);
	}

	/// <summary>
	/// Only 1 plays a clip; every other number is ignored.
	/// </summary>
	public void cowSound(int cowFXnum)
	{
		if(cowFXnum == 1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(cowSound01);
		}
	}
	public void signalSound()
	{
		this.GetComponent<AudioSource>().PlayOneShot(signalArm);
	}

	public void ringBonusSound()
	{
		this.GetComponent<AudioSource>().PlayOneShot(ringBonus);
	}

	public void zombie()
	{
		// Range with int arguments excludes the upper bound, so this yields 0 to 4, one value per
		// zombie clip.
		int zombRando = UnityEngine.Random.Range (0 , 5);
		if(zombRando==0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombie01);
		}
		else if(zombRando==1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombie02);
		}
		else if(zombRando==2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombie03);
		}
		else if(zombRando==3)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombie04);
		}
		else if(zombRando==4)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombie05);
		}
	}

	public void zombieDie()
	{
		// Yields 0, 1 or 2, matching the three death clips.
		int deathrando = UnityEngine.Random.Range (0 , 3);
		if(deathrando==0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombieDie01);
		}
		else if(deathrando==1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombieDie02);
		}
		else if(deathrando==2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(zombieDie03);
		}
	}

	public void octopusHurt()
	{
		// Yields 0 to 3, matching the four hurt clips.
		int octoHurtrando = UnityEngine.Random.Range (0 , 4);
		if(octoHurtrando==0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(octoHurt1);
		}
		else if(octoHurtrando==1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(octoHurt2);
		}
		else if(octoHurtrando==2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(octoHurt3);
		}
		else if(octoHurtrando==3)
		{
			this.GetComponent<AudioSource>().PlayOneShot(octoHurt4);
		}
	}

	public void chamberSpinShort()
	{
		this.GetComponent<AudioSource>().PlayOneShot(barrelSpinShort);
	}
	public void chamberSpinLong()
	{
		this.GetComponent<AudioSource>().PlayOneShot(barrelSpinLong);
	}
	public void theFartinBegins()
	{
		this.GetComponent<AudioSource>().PlayOneShot(stageFartinBegins);
	}

	public void playLevelMusic()
	{
	}

	public void waterSplash()
	{
		print ("well this works");
		// Yields 0 to 2, matching the three splash clips.
		int waterRando = UnityEngine.Random.Range (0 , 3);
		if(waterRando==0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(waterSplosh1);
		}
		else if(waterRando==1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(waterSplosh2);
		}
		else if(waterRando==2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(waterSplosh3);
		}
	}
	
	public void sharkBite()
	{
		this.GetComponent<AudioSource>().PlayOneShot(sharkyBite);
	}
	public void sharkBreach()
	{
		this.GetComponent<AudioSource>().PlayOneShot(sharkyBreach);
	}
	
	public void tentacle()
	{
		// Yields only 0 or 1: a 1 plays the first clip and a 0 plays the second.
		int tentarando = UnityEngine.Random.Range (0 , 2);
		if(tentarando==1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(tentacleSound01);
		}
		else if(tentarando==0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(tentacleSound02);
		}
		else if(tentarando==2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(tentacleSound02);
		}
	}

	public void tentacleLargeSplash1()
	{
		this.GetComponent<AudioSource>().PlayOneShot(tentacleLargeSplashSFX1);
	}
	public void tentacleLargeSplash2()
	{
		this.GetComponent<AudioSource>().PlayOneShot(tentacleLargeSplashSFX2);
	}

	public void toggleSound()
	{
		print ("togglesound");
		int playSounds = PlayerPrefs.GetInt ("playSounds",1);
		// The stored value, not gameSoundsOn, decides which way the setting flips.
		if (playSounds == 0) 
		{
			gameSoundsOn = true;
			PlayerPrefs.SetInt ("playSounds", 1);
				PlayerPrefs.Save ();
			soundToggle.SetActive(false);
		}

		// playSounds still holds the value read before the first branch, so a flip from 0 to 1 is
		// not undone by this branch.
		if (playSounds == 1) 
		{
			gameSoundsOn = false;
			PlayerPrefs.SetInt ("playSounds", 0);
				PlayerPrefs.Save ();
			soundToggle.SetActive(true);
		}

		// The music volume follows the new state: 1 when sound is on and 0 when it is off.
		if (gameSoundsOn) 
		{
			musicFX.volume = 1;
		}
		else
		{
			musicFX.volume = 0;
		}
	}
	

	/// <summary>
	/// Makes the same flip as toggleSound but never touches soundToggle, so it does not depend on
	/// that object being assigned.
	/// </summary>
	public void toggleSoundIngame()
	{
		print ("togglesound");
		int playSounds = PlayerPrefs.GetInt ("playSounds",1);
		if (playSounds == 0) 
		{
			gameSoundsOn = true;
			PlayerPrefs.SetInt ("playSounds", 1);
				PlayerPrefs.Save ();
		}
		
		if (playSounds == 1) 
		{
			gameSoundsOn = false;
			PlayerPrefs.SetInt ("playSounds", 0);
				PlayerPrefs.Save ();
		}

		if (gameSoundsOn) 
		{
			musicFX.volume = 1;
		}
		else
		{
			musicFX.volume = 0;
		}
	}
}
