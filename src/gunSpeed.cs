/*
 * In Awake, picks the gun's look and timing from per-stage achievement flags in PlayerPrefs. It
 * finds bulletManager on the object named gameController and reads levelManager from that same
 * object to build the keys from stageNumber. It checks gold first, then silver, then bronze, so
 * the highest earned tier wins. An earned tier hides the default gun and chamber renderers, spawns
 * that tier's gun and chamber under the attached transforms, writes the tier's speeds into
 * bulletManager and swaps in a controller loaded from Resources. With no tier earned, the standard
 * speeds are used.
 */
using UnityEngine;

public class gunSpeed : MonoBehaviour {
	private bulletManager bManager;
	private levelManager lManager;
	public GameObject gunParent;
	public Transform gunParentAttached;
	public Renderer gunParentRenderer;
	public GameObject chamberParent;
	public Transform chamberParentAttached;
	public Renderer chamberParentRenderer;
	public GameObject hammerParent;
	public Transform hammerParentAttached;
	public Renderer hammerParentRenderer;
	public GameObject mechParent;
	public Transform mechParentAttached;
	public Renderer mechParentRenderer;

	public GameObject bronzeGun;
	public GameObject silverGun;
	public GameObject goldGun;
	public GameObject bronzeChamber;
	public GameObject silverChamber;
	public GameObject goldChamber;
	public Animator thisAnim;
	/// <summary>
	/// Each tier has smaller values, and they are written to bulletManager.barrelSpinSpeed and
	/// fullReloadSpeed: gold gives 0.06 and 0.4, against 0.15 and 1 for the standard gun.
	/// </summary>
	public float barrelSpeedStandard = 0.15f;
	public float barrelSpeedBronze = 0.12f;
	public float barrelSpeedSilver = 0.09f;
	public float barrelSpeedGold = 0.06f;
	public float reloadSpeedStandard = 1f;
	public float reloadSpeedBronze = 0.8f;
	public float reloadSpeedSilver = 0.6f;
	public float reloadSpeedGold = 0.4f;

	void Awake () {
		bManager = GameObject.Find ("gameController").GetComponent<bulletManager> ();
		lManager = bManager.GetComponent<levelManager> ();
		// The key includes the stage number, so stage 2 reads stage2bronzeUltimate. A missing key
		// gives an empty string, which counts as not earned because only "yes" matches.
		string bronze = PlayerPrefs.GetString ("stage" + lManager.stageNumber + "bronzeUltimate", string.Empty);
		string silver = PlayerPrefs.GetString ("stage" + lManager.stageNumber + "silverUltimate", string.Empty);
		string gold = PlayerPrefs.GetString ("stage" + lManager.stageNumber + "goldUltimate", string.Empty);
		if (gold == "yes") {
			gunParentRenderer.enabled = false;
			chamberParentRenderer.enabled = false;

			// The tier gun takes the default gun's position and rotation; the chamber below is
			// placed at the default chamber's world position shifted by +0.15 on z and +0.235 on
			// y.
			GameObject gunAchieve = Instantiate (goldGun, gunParent.transform.position, gunParent.transform.rotation);

			Vector3 temppos = chamberParent.transform.position;
			temppos.z = temppos.z + 0.15f;
			temppos.y = temppos.y + 0.235f;
			GameObject chamAchieve = Instantiate (goldChamber, temppos, chamberParent.transform.rotation);
			// Setting the parent after spawning keeps each part's world pose and makes it follow
			// the attached transform from then on.
			gunAchieve.transform.parent = gunParentAttached;
			chamAchieve.transform.parent = chamberParentAttached;
			bManager.barrelSpinSpeed = barrelSpeedGold;
			bManager.fullReloadSpeed = reloadSpeedGold;
			thisAnim.runtimeAnimatorController = Resources.Load("gunControllerGolden") as RuntimeAnimatorController;
		} else if (silver == "yes") {
			gunParentRenderer.enabled = false;
			chamberParentRenderer.enabled = false;
			
			GameObject gunAchieve = Instantiate (silverGun, gunParent.transform.position, gunParent.transform.rotation);
			
			Vector3 temppos = chamberParent.transform.position;
			temppos.z = temppos.z + 0.15f;
			temppos.y = temppos.y + 0.235f;
			GameObject chamAchieve = Instantiate (silverChamber, temppos, chamberParent.transform.rotation);
			gunAchieve.transform.parent = gunParentAttached;
			chamAchieve.transform.parent = chamberParentAttached;
			bManager.barrelSpinSpeed = barrelSpeedSilver;
			bManager.fullReloadSpeed = reloadSpeedSilver;
			thisAnim.runtimeAnimatorController = Resources.Load("gunControllerSilvern") as RuntimeAnimatorController;
		} else if (bronze == "yes") {
			gunParentRenderer.enabled = false;
			chamberParentRenderer.enabled = false;

			GameObject gunAchieve = Instantiate (bronzeGun, gunParent.transform.position, gunParent.transform.rotation);

			Vector3 temppos = chamberParent.transform.position;
			temppos.z = temppos.z + 0.15f;
			temppos.y = temppos.y + 0.235f;
			GameObject chamAchieve = Instantiate (bronzeChamber, temppos, chamberParent.transform.rotation);
			gunAchieve.transform.parent = gunParentAttached;
			chamAchieve.transform.parent = chamberParentAttached;
			bManager.barrelSpinSpeed = barrelSpeedBronze;
			bManager.fullReloadSpeed = reloadSpeedBronze;
			thisAnim.runtimeAnimatorController = Resources.Load("gunControllerBronzen") as RuntimeAnimatorController;
		} else {
			print ("no achievements - set standard gun");
			// Only the gun renderer is set here; the chamber renderer keeps whatever state it
			// already has.
			gunParentRenderer.enabled = true;
			bManager.barrelSpinSpeed = barrelSpeedStandard;
			bManager.fullReloadSpeed = reloadSpeedStandard;
		}
	}

	// Use this for initialization
	void Start () {
		
	}
}
