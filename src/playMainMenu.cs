/*
 * Finds menuGUI in Awake, which GameObject.Find can do only while it is active, then later
 * reactivates it and runs its Animator at normal speed.
 */
using UnityEngine;

public class playMainMenu : MonoBehaviour {

	GameObject mainMenu;
	Animator mainMenuAnim;

	public void Awake()
	{
		mainMenu = GameObject.Find ("menuGUI");
		mainMenuAnim = mainMenu.GetComponent<Animator> ();
	}


	public void playMainMenuNow()
	{
		mainMenu.SetActive (true);
		mainMenuAnim.SetBool ("levelStart", true);
		mainMenuAnim.speed = 1;
	}
}
