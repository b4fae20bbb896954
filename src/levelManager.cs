using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's rules: its counts and game type, the timer start, the end of the level once, its
/// rating against the score levels, and the saved rating and unlocks the menus read.
/// </summary>
public class levelManager : MonoBehaviour {

	[Header("Level")]
	public int stageNumber = 1;
	public int levelNumber = 1;
	public bool showInstructions;
	public bool tinSoundFxOn = true;

	[Header("Game Type")]
	public bool saveBanditGame;
	public bool dontLoseTins;
	public bool dontKillJack;
	public bool LimitedBullets;
	public bool KillAllTins;

	[Header("Level Lost When")]
	public bool lostTins;
	public bool jackIsDead;
	public bool banditIsDead;

	[Header("Tins and Bullets")]
	public int tinNum;
	public int explodeTinNum;
	public int tinsRemaining;
	public int explodeTinsRemaining;
	public int maxBulletsAllowed = 6;
	public int bulletsRemaining;
	public Text tinText;
	public Text remainingBulletsText;
	public Text bulletCount;

	[Header("Tins at rest below this speed")]
	public float restSpeed = 0.05f;

	// "failed", "none", "bronze", "silver" or "gold" once the level has ended
	public string starRating = string.Empty;
	public bool levelEnded;

	private bool checkingItems;
	private scoreManager scrManager;
	private timeManager tManager;
	private menuManager mManager;

	void Awake () {
		scrManager = GetComponent<scoreManager>();
		tManager = GetComponent<timeManager>();
		mManager = GetComponent<menuManager>();
	}

	void Start () {
		// Nothing else starts the clock, so the level starts it as it begins; the main menu has none.
		if (tManager != null) {
			tManager.startTimer = true;
		}
	}

	/// <summary>
	/// Waits frame by frame until every tin has come to rest, then ends the level.
	/// </summary>
	public void checkForStoppedItems () {
		if (checkingItems == false) {
			checkingItems = true;
			StartCoroutine(waitForStoppedItems());
		}
	}

	IEnumerator waitForStoppedItems () {
		while (itemsMoving()) {
			yield return null;
		}
		endLevel(1);
	}

	bool itemsMoving () {
		foreach (GameObject tin in GameObject.FindGameObjectsWithTag("tin")) {
			Rigidbody tinBody = tin.GetComponent<Rigidbody>();
			if (tinBody != null && (tinBody.velocity.magnitude > restSpeed || tinBody.angularVelocity.magnitude > restSpeed)) {
				return true;
			}
		}
		return false;
	}

	public void endGameNoBullets () {
		print("no bullets left");
		checkForStoppedItems();
	}

	/// <summary>
	/// Ends the level once: 0 is a loss, any other value ends it by the level's own rules.
	/// </summary>
	public void endLevel (int result) {
		if (levelEnded) {
			return;
		}
		levelEnded = true;
		tManager.startTimer = false;
		bool lost = result == 0 || lostTins || jackIsDead || banditIsDead || (KillAllTins && tinsRemaining + explodeTinsRemaining > 0);
		if (lost) {
			starRating = "failed";
		} else {
			starRating = rateScore(scrManager.overallScore);
		}
		print("level ended: " + starRating + " with " + scrManager.overallScore);
		saveRating(lost);
		// On LimitedBullets levels the stopped timer counts the chamber out first, and that
		// leads to the same fade.
		if (LimitedBullets == false) {
			mManager.fadeGameplayControlsOut();
		}
	}

	string rateScore (int score) {
		if (score >= scrManager.marshallScore) {
			return "gold";
		} else if (score >= scrManager.sherifScore) {
			return "silver";
		} else if (score >= scrManager.rookieScore) {
			return "bronze";
		}
		return "none";
	}

	// Worst to best; a rating not here (nothing saved) ranks below them all.
	static readonly string[] ratings = { "failed", "none", "bronze", "silver", "gold" };

	static int rank (string rating) {
		return System.Array.IndexOf(ratings, rating);
	}

	void saveRating (bool lost) {
		string levelKey = "stage" + stageNumber + "_" + levelNumber + "star";
		// A worse result never replaces a better one.
		if (rank(starRating) > rank(PlayerPrefs.GetString(levelKey))) {
			PlayerPrefs.SetString(levelKey, starRating);
			PlayerPrefs.SetString("level" + levelNumber + "StarRating" + stageNumber, starRating);
		}
		if (lost == false) {
			if (levelNumber < 12) {
				PlayerPrefs.SetInt("stage" + stageNumber + "_" + (levelNumber + 1), 1);
			} else {
				PlayerPrefs.SetInt("stage" + (stageNumber + 1) + "_1", 1);
			}
		}
		// A tier is earned when every level of the stage holds at least that rating.
		int lowest = rank("gold");
		for (int level = 1; level <= 12; level++) {
			lowest = System.Math.Min(lowest, rank(PlayerPrefs.GetString("stage" + stageNumber + "_" + level + "star")));
		}
		for (int tier = rank("bronze"); tier <= lowest; tier++) {
			PlayerPrefs.SetString("stage" + stageNumber + ratings[tier] + "Ultimate", "yes");
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shows this level's result on the menu and lets the menu decide the next-level button.
	/// </summary>
	public void playStarRating () {
		Animator menuAnim = GameObject.Find("menuGUI").GetComponent<Animator>();
		menuAnim.SetInteger("starRating", System.Math.Max(rank(starRating) - 1, 0));
		menuAnim.SetBool("levelFailed", starRating == "failed");
		menuAnim.SetBool("levelComplete", true);
		GetComponent<menuControlsMain>().showNextLevelButton();
	}
}
