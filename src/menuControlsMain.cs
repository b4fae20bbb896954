/*
 * Drives a Unity menu Animator (found on "menuGUI") by setting its bool parameters, and uses them
 * to switch menus, pause and resume play, and move between level scenes. Pausing is split in two.
 * pauseGame saves and zeroes BulSpeedCurrent on the bulletTime component and hands input to the
 * menu raycaster. resumeGame clears isPaused, and resumeGameSpeed then restores the saved speed
 * and input. nextLevel or retryLevel records the choice in loadNextLevel and raises "levelOut".
 * levelOutAction then either reloads the current scene or works out the next scene name and
 * preloads it asynchronously, holding activation back until ActivateScene is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class menuControlsMain : MonoBehaviour {

	/// <summary>
	/// Animator on the "menuGUI" object; every menu, pause and load method in this class works by
	/// setting its parameters.
	/// </summary>
	private Animator menuMain;
	private Animator stageBarrelAnim;
	private Animator stageBgAnim;
	private levelManager lManager;
	private bulletTime gamePauseSpeed;
	/// <summary>
	/// Speed saved by pauseGame and written back by resumeGameSpeed; it is 0 until pauseGame has
	/// run once.
	/// </summary>
	private float resumeSpeed;
	/// <summary>
	/// Chooses the branch in levelOutAction: true advances to the next scene, false reloads the
	/// current one.
	/// </summary>
	public bool loadNextLevel;
	public bool isPaused;
	private string levelToLoad;
	public bool allowSwipe;
	public int stageSelect =1;
	public GraphicRaycaster menuInteraction;
	public GraphicRaycaster gameInteraction;
	public bool enableStageSw = true;
	public GameObject nextLevelButton;
	public soundManager sManager;
	private string levelToPreload;
	public int loadProgress;
	/// <summary>
	/// Set when the next scene starts a new stage; makes the preloader raise "showNewStageImage"
	/// instead of "preloadComplete".
	/// </summary>
	public bool newLevelLoadImage;
	/// <summary>
	/// Kept as a field so ActivateScene can release the load later; it stays null until a preload
	/// has started.
	/// </summary>
	private AsyncOperation async;

	[Header("NOTE: This is for next stage loaded (use on round 12 for each level)")]
	public GameObject stageIntroItem;
	[Header("USE WITH CAUTION! ALWAYS TURN OFF AFTER USE")]
	public bool deleteAllPlayerPrefs;

	/// <summary>
	/// GameObject.Find returns null when no object has that name, so a missing "menuGUI" or
	/// "gameController" makes GetComponent throw here.
	/// </summary>
	void Awake () {
		menuMain = GameObject.Find("menuGUI").GetComponent<Animator>();
		gamePauseSpeed = GameObject.Find("gameController").GetComponent<bulletTime>();
		lManager = GameObject.Find("gameController").GetComponent<levelManager>();

		// Erases every PlayerPrefs key, including the unlock flags and star strings this class
		// reads.
		if(deleteAllPlayerPrefs){
			PlayerPrefs.DeleteAll();
		}

	}

	public void goToMenu(string menuName){ //added to the main menu buttons, so they point to desired menu item. SetsTrue and False accordingly
		sManager.gunShot();
		if(menuName == "playMenu"){
			allowSwipe = true;
		}else{
			allowSwipe = false;
		}
		if(menuName =="startScreen"){
			menuMain.SetBool("mainGameMenu",false);
			
		}
		// startScreen is not among the bools setFalseAll clears, so it is switched off here.
		if(menuName =="mainGameMenu"){
			menuMain.SetBool("startScreen",false);
		}
		// Clearing must come before the set below, otherwise a menuName of "playMenu",
		// "settingsMenu" or "mainGameMenu" would be switched straight back off.
		setFalseAll();
		menuMain.SetBool(menuName, true);


	}

	public void goBackFromMenu(string menuName){
		allowSwipe = false;
		setFalseAll();
		menuMain.SetBool(menuName,false);
		menuMain.SetInteger("stageSwitch",0);

	}

	public void setFalseAll(){
		menuMain.SetBool("mainGameMenu",false);
		menuMain.SetBool("settingsMenu",false);
		menuMain.SetBool("playMenu",false);
	}


	public void testButton(){
		print ("test button worked");
	}

	public void pauseAnim(){

		if(lManager.showInstructions){
			print("pausing animation");
			
		}

	}

	public void pauseGame(){
		
		// Unscaled time keeps the pause menu animating whatever Time.timeScale is.
		menuMain.updateMode = AnimatorUpdateMode.UnscaledTime;
		menuMain.SetBool("levelPause",true);



		isPaused = true;
		menuInteraction.enabled = true;
		gameInteraction.enabled = false;
		// Order matters: reading after the zeroing below would save 0 and resume to a standstill.
		resumeSpeed = gamePauseSpeed.BulSpeedCurrent;
		gamePauseSpeed.BulSpeedCurrent =0;
	}

	public void resumeGame(){
		menuMain.SetBool("levelPause",false);
		isPaused = false;
	}
	/// <summary>
	/// Acts only once resumeGame has cleared isPaused, so resumeGame must run first.
	/// </summary>
	public void resumeGameSpeed(){
		if(isPaused == false){
			menuInteraction.enabled = false;
			gameInteraction.enabled = true;
			gamePauseSpeed.BulSpeedCurrent = resumeSpeed;
		}
	}

	public void nextLevel(){
		loadNextLevel = true;
		if(lManager != null){
			
			// For stage 2, level 5 the key is "stage2_5star"; a missing key reads as an empty
			// string, which matches none of the four values, so "levelOut" is not raised.
			string stars = PlayerPrefs.GetString("stage"+lManager.stageNumber+"_"+lManager.levelNumber+"star");
			if(stars == "gold"||stars == "silver"||stars == "bronze"||stars == "none"){
				menuMain.SetBool("levelOut", true);
			}

		}

	}
	public void retryLevel(){
		loadNextLevel = false;
		if(lManager != null){
			menuMain.SetBool("levelOut", true);
		}
	}

	public void reloadLevelButton(){
		menuMain.SetBool("levelPauseRestart",true);
		
	}

	public void reloadLevel(){
		Application.LoadLevel(Application.loadedLevelName);

	}

	public void backToMainMenu(){
		menuMain.SetBool("levelPauseMainMenu",true);
	}

	public void backToMainMenuIntro(){

		Application.LoadLevel("mainMenu_v1");
	}

	public void showNextLevelButton(){

		// Uses a different key shape, e.g. "level5StarRating2" for level 5 of stage 2, and here
		// "none" hides the button.
		string stars = PlayerPrefs.GetString("level"+lManager.levelNumber+"StarRating"+lManager.stageNumber);
		if(stars == "gold"||stars == "silver"||stars == "bronze"){
			nextLevelButton.SetActive(true);
		}else{
			nextLevelButton.SetActive(false);
		}

	}

	/// <summary>
	/// Stage 6, level 12 gives "stage6_13". Stage 3, level 12 gives "stage4_1" and sets the
	/// new-stage image. Stage 2, level 4 gives "stage2_5". A level-12 scene with stage 7 or more
	/// falls to the last branch, e.g. "stage7_13".
	/// </summary>
	public void levelOutAction(){
		if(loadNextLevel){
			if(lManager.levelNumber == 12 && lManager.stageNumber ==6){
				levelToPreload = "stage"+lManager.stageNumber+"_"+(lManager.levelNumber+1);
				startPreloader(levelToPreload);
			}
			else if(lManager.levelNumber ==12 && lManager.stageNumber <7){
				int nextStage = lManager.stageNumber+1;
				levelToPreload = "stage"+nextStage+"_1";
				newLevelLoadImage = true;
				startPreloader(levelToPreload);
			}else{
				levelToPreload = "stage"+lManager.stageNumber+"_"+(lManager.levelNumber+1);
				startPreloader(levelToPreload);
			}
		}else{


			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	public void startPreloader(string level){
		StartCoroutine(preloadLevelNow (level));
	}

	/// <summary>
	/// With activation held off, Unity stops progress at 0.9 and isDone stays false, so this loop
	/// runs every frame until ActivateScene releases it. loadProgress then sits at 90, which is
	/// above the 88 threshold.
	/// </summary>
	IEnumerator preloadLevelNow(string level){
		async = Application.LoadLevelAsync(level);
		async.allowSceneActivation = false;
		menuMain.SetBool("preloadLevel",true);
		while(!async.isDone){
			print("preloader in action");
			loadProgress = (int)(async.progress * 100);
			menuMain.SetBool("preloadInProgress",true);
			if(loadProgress >88){
			print("loaded");
				if(newLevelLoadImage){
					menuMain.SetBool("showNewStageImage",true);
					stageIntroItem.SetActive(true);
				}else{
					menuMain.SetBool("preloadComplete",true);

				}
			}
			yield return null;

		}
	}

	public void ActivateScene(){
		// Throws if called before any preload has set async.
		async.allowSceneActivation = true;
	}

	public void endGame(){
	}


	/// <summary>
	/// The PlayerPrefs int keyed by the scene name must be 1. A missing key gives 0 and blocks the
	/// load. loadLevel later loads the name stored here.
	/// </summary>
	public void levelLoadOutro(string LevelToLoadIn){
		int unlocked = PlayerPrefs.GetInt(LevelToLoadIn, 0);
		Debug.Log("level temp = "+unlocked);
		if(unlocked ==1){
			print("level can be loaded");
			menuMain.SetBool("loadLevel", true);
			levelToLoad = LevelToLoadIn;
		}else{
			print("level cannot be loaded");
		}
	}

	/// <summary>
	/// Same as levelLoadOutro but without the unlock check.
	/// </summary>
	public void loadLevel1(string leveltoLoad){

		menuMain.SetBool("loadLevel", true);
		levelToLoad = leveltoLoad;
	}

	public void enableStageSwipe(){
		enableStageSw = true;
	}


	public void loadLevel(){
		Application.LoadLevel(levelToLoad);
	}
}
