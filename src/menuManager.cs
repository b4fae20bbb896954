/*
 * Hides gameplay controls using DOTween. callMenu and blockMenu stop the canvas group from taking
 * input, and fadeGameplayControlsOut fades it out over one second before asking levelManager to
 * play the star rating.
 */
using UnityEngine;

using DG.Tweening;


public class menuManager : MonoBehaviour {

	public Animator gameplayMenu;
	public CanvasGroup gameplayGUI;



	levelManager lManager;

	void Awake()
	{
		lManager = GameObject.Find ("gameController").GetComponent<levelManager>();
	}

	/// <summary>
	/// Ignores all its arguments and only blocks input.
	/// </summary>
	public void callMenu(string menu, bool status, bool showMenu)
	{

		blockMenu ();
	}

	public void blockMenu()
	{
		gameplayGUI.interactable = gameplayGUI.blocksRaycasts = false;
	}



	public void fadeGameplayControlsOut()
	{
		gameplayGUI.DOFade (0, 1).OnComplete(mainMenuIn);

	}

	public void fadeGameplayControlsOutOnly()
	{
		gameplayGUI.DOFade (0, 1);

	}

	public void mainMenuIn()
	{
		lManager.playStarRating ();


	}
}
