/*
 * Drives the home menu and in-level overlay through one Animator found on menuGUI_home. Handlers
 * set its bools to move between menus, hide stage locks based on star ratings stored in
 * PlayerPrefs, pause by zeroing the bulletTime speed and restore it later, and pick the next scene
 * from stage and level numbers. Loading a stage is a chain: a levelLoadOutro or loadLevel1 call
 * checks the unlock key and stores levelToLoad, loadLevel starts an async load that is held back
 * from activation, and ActivateScene lets it finish. Awake picks a background by screen aspect and
 * hides every stage image before any of this runs.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class menuControlsMain_home : MonoBehaviour
{

	/// <summary>
	/// Index 1 to 9 of the stage barrel that switchStageBarrel shows; any other value leaves every
	/// barrel hidden.
	/// </summary>
	public int stageSelect = 1;
	public bool enableStageSw =true;

	Animator menuMain;
	Animator stageBarrelAnim;
	Animator stageBgAnim;

	levelManager lManager;
	bulletTime gamePauseSpeed;
	/// <summary>
	/// Bullet speed saved by pauseGame and written back by resumeGameSpeed.
	/// </summary>
	float resumeSpeed;

	/// <summary>
	/// Read by levelOutAction: true loads the following level, false reloads the current scene.
	/// </summary>
	public bool loadNextLevel;

	public bool isPaused;
	/// <summary>
	/// Scene name stored by a successful levelLoadOutro or loadLevel1 call and handed to the
	/// preloader by loadLevel.
	/// </summary>
	string levelToLoad;


	public bool allowSwipe;

	public GameObject barrelC;

	public GameObject sceneNormal;
	public GameObject sceneMid;
	public GameObject sceneWide;

	public GameObject stageBarrel01;
	public GameObject stageBarrel02;
	public GameObject stageBarrel03;
	public GameObject stageBarrel04;
	public GameObject stageBarrel05;
	public GameObject stageBarrel06;
	public GameObject stageBarrel07;
	public GameObject stageBarrel08;
	public GameObject stageBarrel09;

	public GameObject stageImageIntro1;
	public GameObject stageImageIntro2;
	public GameObject stageImageIntro3;
	public GameObject stageImageIntro4;
	public GameObject stageImageIntro5;
	public GameObject stageImageIntro6;
	public GameObject stageImageIntro7;
	public GameObject stageImageIntro8;
	public GameObject stageImageIntro9;

	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;

    
	/// <summary>
	/// These two are toggled as a pair, so while paused only the menu receives clicks and after
	/// resuming only the gameplay UI does.
	/// </summary>
	public GraphicRaycaster menuInteraction;
	public GraphicRaycaster gameInteraction;

	public GameObject nextLevelButton;

	public soundManager sManager;

	string levelToPreload;
	/// <summary>
	/// Async load progress as a whole percent, 0 to 100.
	/// </summary>
	public int loadProgress;
	AsyncOperation async;

	/// <summary>
	/// Chooses which Animator bool preloadLevelNow sets once the load is nearly done:
	/// showNewStageImage when true, preloadComplete when false.
	/// </summary>
	public bool newLevelLoadImage;

	[Header("USE WITH CAUTION! ALWAYS TURN OFF AFTER USE")]
	public bool deleteAllPlayerPrefs;

	void Awake()
	{
		// Runs before the Animator and controller lookups; it only reads PlayerPrefs and toggles
		// lock objects.
		showLocks ();

		menuMain = GameObject.Find ("menuGUI_home").GetComponent<Animator> ();


		gamePauseSpeed = GameObject.Find ("gameController").GetComponent<bulletTime>();
		lManager = GameObject.Find ("gameController").GetComponent<levelManager>();


		// Aspect is width over height: 16:9 gives about 1.78 and picks the wide scene, 3:2 gives
		// exactly 1.5 and picks mid, and 4:3 gives about 1.33 and falls through to normal.
		if (Camera.main.aspect >= 1.7)
		{
			print ("scene wide");
			Debug.Log ("16:9");
			sceneWide.SetActive (true);
		} else if (Camera.main.aspect >= 1.5)
		{
			print ("scene mid");
			Debug.Log ("3:2");
			sceneMid.SetActive (true);
		} else {
			print ("scene standard");
			Debug.Log ("4:3");
			sceneNormal.SetActive (true);
		}

		// Barrel 01 keeps whatever state it has in the scene; the other eight start hidden until
		// switchStageBarrel shows one.
		stageBarrel02.SetActive (false);
		stageBarrel03.SetActive (false);
		stageBarrel04.SetActive (false);
		stageBarrel05.SetActive (false);
		stageBarrel06.SetActive (false);
		stageBarrel07.SetActive (false);
		stageBarrel08.SetActive (false);
		stageBarrel09.SetActive (false);

		stageImageIntro1.SetActive (false);
		stageImageIntro2.SetActive (false);
		stageImageIntro3.SetActive (false);
		stageImageIntro4.SetActive (false);
		stageImageIntro5.SetActive (false);
		stageImageIntro6.SetActive (false);
		stageImageIntro7.SetActive (false);
		stageImageIntro8.SetActive (false);
		stageImageIntro9.SetActive (false);

		// This runs after showLocks has already read the old ratings, so the locks only reflect
		// the wiped data from the next load onward.
		if (deleteAllPlayerPrefs) {
			PlayerPrefs.DeleteAll ();
		}


	}

	/// <summary>
	/// Only playMenu enables swiping. startScreen is cleared only when going to mainGameMenu, and
	/// mainGameMenu only when going to startScreen, because setFalseAll does not touch startScreen.
	/// The three menu bools are then cleared, so the requested one is the only one of them left
	/// true.
	/// </summary>
	public void goToMenu(string menuName)
	{
		sManager.gunShot ();

		if (menuName == "playMenu")
		{
			allowSwipe = true;
		} else {
			allowSwipe = false;
		}

		if (menuName == "startScreen")
		{
			menuMain.SetBool("mainGameMenu", false);
		}

		if (menuName == "mainGameMenu")
		{
			menuMain.SetBool("startScreen", false);
		}

		
		setFalseAll ();
		menuMain.SetBool (menuName, true);


	}

	/// <summary>
	/// Clears the three menu bools plus the named one, which lets this close startScreen too, and
	/// turns swiping off.
	/// </summary>
	public void goBackFromMenu(string menuName)
	{
		allowSwipe = false;

		setFalseAll ();
		menuMain.SetBool (menuName, false);
		menuMain.SetInteger("stageSwitch", 0);
	}

	/// <summary>
	/// startScreen is not in this set; callers clear it separately.
	/// </summary>
	public void setFalseAll()
	{
		menuMain.SetBool ("mainGameMenu", false);
		menuMain.SetBool ("settingsMenu", false);
		menuMain.SetBool ("playMenu", false);
	}



	public void testButton()
	{
		print ("test button worked");
	}

	public void stagewheelReset()
	{
		// Sets an absolute angle of 70 degrees about Z, discarding whatever angle the wheel had.
		barrelC.transform.eulerAngles = new Vector3 (0, 0, 70);
	}

	public void pauseAnim()
	{
		// Speed 0 holds the menu Animator on its current frame until something sets its speed
		// back.
		if (lManager.showInstructions == true) 
		{
			print ("pausing animation");
			menuMain.speed = 0;
		}
	}

	/// <summary>
	/// The current bullet speed is saved before it is zeroed; a second call before resumeGameSpeed
	/// saves 0 over the stored value.
	/// </summary>
	public void pauseGame()
	{
		menuMain.SetBool ("levelPause", true);
		isPaused = true;
		menuInteraction.enabled = true;
		gameInteraction.enabled = false;
		resumeSpeed = gamePauseSpeed.BulSpeedCurrent;
		gamePauseSpeed.BulSpeedCurrent = 0;
	}

	/// <summary>
	/// Only clears the pause state. The speed and the raycasters are restored by resumeGameSpeed,
	/// which does nothing until this has run.
	/// </summary>
	public void resumeGame()
	{
		menuMain.SetBool ("levelPause", false);
		isPaused = false;

	}

	public void resumeGameSpeed()
	{
		if (isPaused == false) 
		{
			menuInteraction.enabled = false;
			gameInteraction.enabled = true;
			gamePauseSpeed.BulSpeedCurrent = resumeSpeed;
		}
	}


	public void nextLevel()
	{
		// The flag is set even when the star check below fails, and in that case levelOut is not
		// triggered.
		loadNextLevel = true;

		if(lManager != null)
		{
			// The key is stage, stage number, underscore, level number, then star: stage 2 level 5
			// reads stage2_5star. Any of the four ratings, none included, passes the check, while
			// a key that was never set matches none of them.
			string stars = PlayerPrefs.GetString ("stage" + lManager.stageNumber + "_" + lManager.levelNumber + "star");

			if (stars == "gold" || stars == "silver" || stars == "bronze" || stars == "none")
			{
				menuMain.SetBool ("levelOut", true);
			}
		}



	}

	public void retryLevel()
	{
		// False makes levelOutAction reload the current scene instead of advancing.
		loadNextLevel = false;

		if(lManager != null)
		{
			menuMain.SetBool ("levelOut", true);
		}
	}

	public void reloadLevelButton()
	{
		menuMain.SetBool ("levelPauseRestart", true);
	}

	public void reloadLevel()
	{
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void backToMainMenu()
	{
		menuMain.SetBool ("levelPauseMainMenu", true);
	}

	public void backToMainMenuIntro()
	{
		Application.LoadLevel ("mainMenu_v1");
	}

	public void showNextLevelButton()
	{
		// The key shape differs from nextLevel: stage 2 level 5 reads level5StarRating2. Only
		// gold, silver or bronze show the button; none or a missing key hides it.
		string stars = PlayerPrefs.GetString ("level" + lManager.levelNumber + "StarRating" + lManager.stageNumber);

		if (stars == "gold" || stars == "silver" || stars == "bronze")
		{
			nextLevelButton.SetActive (true);
		} else
		{
			nextLevelButton.SetActive (false);
		}
	}

	public void levelOutAction()
	{
		if (loadNextLevel == true) 
		{

			// Level 12 is treated as the last level of a stage: stage 2 level 12 loads stage3_1,
			// while stage 2 level 5 loads stage2_6.
			if (lManager.levelNumber == 12) 
			{
				int nextStage = lManager.stageNumber + 1;
				Application.LoadLevel ("stage" + nextStage + "_" + 1);
			} else
			{
				Application.LoadLevel ("stage" + lManager.stageNumber + "_" + (lManager.levelNumber + 1));
			} 

		} else 
		{
			Application.LoadLevel (Application.loadedLevelName);
		}
	}

	public void endGame()
	{

	}
		


	/// <summary>
	/// A stored value of 1 means unlocked, and a missing key defaults to 0, so for a locked level
	/// this only prints. On success it sets the loadLevel bool and levelToLoad for loadLevel to
	/// use, and shows intro image 1 with images 2 to 6 hidden.
	/// </summary>
	public void levelLoadOutro(string LevelToLoadIn)
	{
		
		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);
		print ("level temp = " + unlocked);
		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(true);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);

		} else {
			print ("level cannot be loaded");
		}

	}

	/// <summary>
	/// Same flow as levelLoadOutro but shows intro image 2. This one hides images 1 to 6 before the
	/// unlock check, so a locked level still clears any image already on screen.
	/// </summary>
	public void levelLoadOutro2(string LevelToLoadIn)
	{

		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);
		print ("level temp = " + unlocked);

		stageImageIntro1.SetActive(false);
		stageImageIntro2.SetActive (false);
		stageImageIntro3.SetActive (false);
		stageImageIntro4.SetActive (false);
		stageImageIntro5.SetActive (false);
		stageImageIntro6.SetActive (false);

		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (true);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);
		} else {
			print ("level cannot be loaded");
		}

	}


	/// <summary>
	/// Same unlock check as levelLoadOutro, showing intro image 3; Outro4 to Outro6 repeat it with
	/// images 4, 5 and 6.
	/// </summary>
	public void levelLoadOutro3(string LevelToLoadIn)
	{

		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);

		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (true);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);
		} else {
			print ("level cannot be loaded");
		}

	}

	public void levelLoadOutro4(string LevelToLoadIn)
	{

		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);

		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (true);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);
		} else {
			print ("level cannot be loaded");
		}

	}

	public void levelLoadOutro5(string LevelToLoadIn)
	{

		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);

		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (true);
			stageImageIntro6.SetActive (false);
		} else {
			print ("level cannot be loaded");
		}

	}

	public void levelLoadOutro6(string LevelToLoadIn)
	{

		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);

		if (unlocked == 1)
		{
			print ("level can be loaded");
			menuMain.SetBool ("loadLevel", true);
			levelToLoad = LevelToLoadIn;

			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (true);
		} else {
			print ("level cannot be loaded");
		}

	}



	/// <summary>
	/// The intro image is shown before the unlock check, so it appears even when loading is
	/// refused. stage1_1 defaults to unlocked because its default is 1. Stages 2 to 6 default to
	/// locked, and on success each also hides the lock one number lower, from lock1 for stage2_1 up
	/// to lock5 for stage6_1. Stages 7 to 9 only show their image and set newLevelLoadImage, with
	/// no unlock check and no loadLevel bool.
	/// </summary>
	public void loadLevel1(string leveltoLoad)
	{
		
		if (leveltoLoad == "stage1_1")
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(true);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 1);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
			} else {
				print ("level 1 cannot be loaded");
			}
		}
		if (leveltoLoad == "stage2_1")
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (true);


			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 0);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
				lock1.SetActive (false);
			} else {
				print ("level 2 cannot be loaded");
			}

		}
		if (leveltoLoad == "stage3_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (true);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 0);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
				lock2.SetActive (false);
			} else {
				print ("level 3 cannot be loaded");
			}

		}
		if (leveltoLoad == "stage4_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (true);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (false);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 0);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
				lock3.SetActive (false);
			} else {
				print ("level 4 cannot be loaded");
			}

		}
		if (leveltoLoad == "stage5_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (true);
			stageImageIntro6.SetActive (false);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 0);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
				lock4.SetActive (false);
			} else {
				print ("level 5 cannot be loaded");
			}

		}
		if (leveltoLoad == "stage6_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro1.SetActive(false);
			stageImageIntro2.SetActive (false);
			stageImageIntro3.SetActive (false);
			stageImageIntro4.SetActive (false);
			stageImageIntro5.SetActive (false);
			stageImageIntro6.SetActive (true);

			int unlocked = PlayerPrefs.GetInt (leveltoLoad, 0);
			if (unlocked == 1) {
				menuMain.SetBool ("loadLevel", true);
				levelToLoad = leveltoLoad;
				lock5.SetActive (false);
			} else {
				print ("level 6 cannot be loaded");
			}

		}
		if (leveltoLoad == "stage7_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro7.SetActive(true);

		}
		if (leveltoLoad == "stage8_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro8.SetActive(true);

		}
		if (leveltoLoad == "stage9_1") 
		{
			newLevelLoadImage = true;
			stageImageIntro9.SetActive(true);

		}

	}

	public void enableStageSwipe()
	{
		enableStageSw = true;
	}

	/// <summary>
	/// levelToLoad is assigned only by a successful unlock check in the levelLoadOutro methods or
	/// loadLevel1.
	/// </summary>
	public void loadLevel()
	{
		startPreloader(levelToLoad);
	}

	public void startPreloader(string level)
	{
		StartCoroutine (preloadLevelNow(level));
	}

	/// <summary>
	/// With allowSceneActivation false, Unity holds async progress at 0.9 and keeps isDone false,
	/// so this loop runs every frame until ActivateScene allows activation. A progress of 0.9
	/// becomes 90, which is past the 88 threshold, so the completion bool is set again on every
	/// frame from then on.
	/// </summary>
	IEnumerator preloadLevelNow(string level)
	{
		async = Application.LoadLevelAsync (level);
		async.allowSceneActivation = false;
		menuMain.SetBool ("preloadLevel", true);

		while(!async.isDone)
		{
			print ("preloader in action");
			loadProgress = (int)(async.progress * 100);

			menuMain.SetBool ("preloadInProgress", true);

			if (loadProgress > 88 )
			{
				print ("loaded");

				if (newLevelLoadImage) {
					menuMain.SetBool ("showNewStageImage", true);
				} else {
					menuMain.SetBool ("preloadComplete", true);
				}

			}
			yield return null;
		}
	}

	/// <summary>
	/// async is assigned only in preloadLevelNow, so this must follow startPreloader.
	/// </summary>
	public void ActivateScene()
	{
		async.allowSceneActivation = true;
	}

	//stage lock control

	void showLocks()
	{
		// Reads the level 12 rating of stages 1 to 5. Any recorded rating, none included, hides
		// the lock with the same number, and a key that was never set leaves its lock visible.
		string stage1 = PlayerPrefs.GetString ("stage1_12star");
		string stage2 = PlayerPrefs.GetString ("stage2_12star");
		string stage3 = PlayerPrefs.GetString ("stage3_12star");
		string stage4 = PlayerPrefs.GetString ("stage4_12star");
		string stage5 = PlayerPrefs.GetString ("stage5_12star");


		print("check " + stage1);

		if (stage1 == "none" || stage1 == "bronze" || stage1 == "silver" || stage1 == "gold") {
			lock1.SetActive (false);
		}
		if (stage2 == "none" || stage2 == "bronze" || stage2 == "silver" || stage2 == "gold") {
			lock2.SetActive (false);
		}
		if (stage3 == "none" || stage3 == "bronze" || stage3 == "silver" || stage3 == "gold") {
			lock3.SetActive (false);
		}
		if (stage4 == "none" || stage4 == "bronze" || stage4 == "silver" || stage4 == "gold") {
			lock4.SetActive (false);
		}
		if (stage5 == "none" || stage5 == "bronze" || stage5 == "silver" || stage5 == "gold") {
			lock5.SetActive (false);
		}

	}

	/// <summary>
	/// All nine barrels are hidden first, so only the one matching stageSelect ends up visible.
	/// </summary>
	public void switchStageBarrel()
	{
		print ("stageSelect menu control is " + stageSelect);

		stageBarrel01.SetActive (false);
		stageBarrel02.SetActive (false);
		stageBarrel03.SetActive (false);
		stageBarrel04.SetActive (false);
		stageBarrel05.SetActive (false);
		stageBarrel06.SetActive (false);
		stageBarrel07.SetActive (false);
		stageBarrel08.SetActive (false);
		stageBarrel09.SetActive (false);

		if (stageSelect == 1) 
		{
			stageBarrel01.SetActive (true);
		}

		if (stageSelect == 2) 
		{
			stageBarrel02.SetActive (true);
		}

		if (stageSelect == 3) 
		{
			stageBarrel03.SetActive (true);
		}

		if (stageSelect == 4) 
		{
			stageBarrel04.SetActive (true);
		}

		if (stageSelect == 5) 
		{
			stageBarrel05.SetActive (true);
		}

		if (stageSelect == 6) 
		{
			stageBarrel06.SetActive (true);
		}

		if (stageSelect == 7) 
		{
			stageBarrel07.SetActive (true);
		}

		if (stageSelect == 8) 
		{
			stageBarrel08.SetActive (true);
		}

		if (stageSelect == 9) 
		{
			stageBarrel09.SetActive (true);
		}

	}
}
