/*
 * Drives the home-scene menu Animator (found on "menuGUI_home") through bool parameters, using the
 * same menu, pause and level-flow methods as the in-game menu controller. It also shows one of
 * nine stage barrel objects at a time, chosen by stageSelect. Pausing is two-step: pauseGame saves
 * and zeroes BulSpeedCurrent and moves input to the menu raycaster. resumeGame clears isPaused,
 * and resumeGameSpeed then restores speed and input. levelOutAction loads the next or current
 * scene synchronously, with no preloading. pauseAnim can freeze the menu Animator entirely.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class menuControlsMainHome : MonoBehaviour {

	/// <summary>
	/// Animator on "menuGUI_home"; every menu method here sets its parameters.
	/// </summary>
	private Animator menuMain;
	private Animator stageBarrelAnim;
	private Animator stageBgAnim;
	private levelManager lManager;
	private bulletTime gamePauseSpeed;
	/// <summary>
	/// Filled by pauseGame and restored by resumeGameSpeed; it is 0 until a pause has happened.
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
	/// <summary>
	/// Read by switchStageBarrel; only values 1 to 9 match a barrel.
	/// </summary>
	public int stageSelect =1;
	public GameObject stageBarrel01;
	public GameObject stageBarrel02;
	public GameObject stageBarrel03;
	public GameObject stageBarrel04;
	public GameObject stageBarrel05;
	public GameObject stageBarrel06 ;
	public GameObject stageBarrel07;
	public GameObject stageBarrel08;
	public GameObject stageBarrel09;
	public GraphicRaycaster menuInteraction;
	public GraphicRaycaster gameInteraction;
	public bool enableStageSw = true;
	public GameObject nextLevelButton;
	public soundManager sManager;

	[Header("USE WITH CAUTION! ALWAYS TURN OFF AFTER USE")]
	public bool deleteAllPlayerPrefs;

	/// <summary>
	/// A missing "menuGUI_home" or "gameController" makes GetComponent throw, because
	/// GameObject.Find returns null.
	/// </summary>
	void Awake () {
		menuMain = GameObject.Find("menuGUI_home").GetComponent<Animator>();
		gamePauseSpeed = GameObject.Find("gameController").GetComponent<bulletTime>();
		lManager = GameObject.Find("gameController").GetComponent<levelManager>();
		// Barrels 02 to 09 are hidden at start, and stageBarrel01 keeps whatever state the scene
		// gives it.
		stageBarrel02.SetActive(false);
		stageBarrel03.SetActive(false);
		stageBarrel04.SetActive(false);
		stageBarrel05.SetActive(false);
		stageBarrel06.SetActive(false);
		stageBarrel07.SetActive(false);
		stageBarrel08.SetActive(false);
		stageBarrel09.SetActive(false);

		// Erases every saved key, including unlock flags and star strings.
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
		// setFalseAll does not clear startScreen, so it is cleared here.
		if(menuName =="mainGameMenu"){
			menuMain.SetBool("startScreen",false);
		}
		// Must precede the set below, otherwise any of the three bools setFalseAll clears would be
		// turned straight back off.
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
			// Speed 0 halts every state on this Animator until something sets speed again.
			menuMain.speed = 0;
			
		}

	}

	public void pauseGame(){
				
		menuMain.SetBool("levelPause",true);
		isPaused = true;
		menuInteraction.enabled = true;
		gameInteraction.enabled = false;
		// Read before zeroing; reversing the two lines would save 0.
		resumeSpeed = gamePauseSpeed.BulSpeedCurrent;
		gamePauseSpeed.BulSpeedCurrent =0;
	}

	public void resumeGame(){
		menuMain.SetBool("levelPause",false);
		isPaused = false;
	}
	/// <summary>
	/// Runs only after resumeGame has cleared isPaused.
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

			// For stage 3, level 4 the key is "stage3_4star"; an empty result from a missing key
			// leaves "levelOut" unset.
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

		// Key shape differs from nextLevel's, e.g. "level4StarRating3", and "none" hides the
		// button.
		string stars = PlayerPrefs.GetString("level"+lManager.levelNumber+"StarRating"+lManager.stageNumber);
		if(stars == "gold"||stars == "silver"||stars == "bronze"){
			nextLevelButton.SetActive(true);
		}else{
			nextLevelButton.SetActive(false);
		}

	}

	/// <summary>
	/// Level 12 of stage 3 loads "stage4_1"; level 7 of stage 2 loads "stage2_8". Every level-12
	/// scene moves to the next stage number, whatever the stage.
	/// </summary>
	public void levelOutAction(){
		if(loadNextLevel){
			if(lManager.levelNumber ==12){
				int nextStage = lManager.stageNumber+1;
				Application.LoadLevel("stage"+nextStage+"_1");
			}else{
				Application.LoadLevel("stage"+lManager.stageNumber+"_"+(lManager.levelNumber+1));
			}
		}else{


			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	public void endGame(){
	}


	/// <summary>
	/// Loads only when the int stored under the scene name is 1; a missing key gives 0 and nothing
	/// happens.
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
	/// Skips the unlock check that levelLoadOutro makes.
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

	/// <summary>
	/// Hides all nine barrels, then shows the one matching stageSelect, e.g. 4 leaves only
	/// stageBarrel04 active. Any value outside 1 to 9 leaves them all hidden.
	/// </summary>
	public void switchStageBarrel(){
		Debug.Log("stageSelect menu control is "+stageSelect);
		stageBarrel01.SetActive(false);
		stageBarrel02.SetActive(false);
		stageBarrel03.SetActive(false);
		stageBarrel04.SetActive(false);
		stageBarrel05.SetActive(false);
		stageBarrel06.SetActive(false);
		stageBarrel07.SetActive(false);
		stageBarrel08.SetActive(false);
		stageBarrel09.SetActive(false);

		if(stageSelect == 1){
			stageBarrel01.SetActive(true);
		}
		if(stageSelect == 2){
			stageBarrel02.SetActive(true);
		}
		if(stageSelect == 3){
			stageBarrel03.SetActive(true);
		}
		if(stageSelect == 4){
			stageBarrel04.SetActive(true);
		}
		if(stageSelect == 5){
			stageBarrel05.SetActive(true);
		}
		if(stageSelect == 6){
			stageBarrel06.SetActive(true);
		}
		if(stageSelect == 7){
			stageBarrel07.SetActive(true);
		}
		if(stageSelect == 8){
			stageBarrel08.SetActive(true);
		}
		if(stageSelect == 9){
			stageBarrel09.SetActive(true);
		}
	}





}
