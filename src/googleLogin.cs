/*
 * Signs in to and out of Google Play Games, records the state in the PlayerPrefs key signin, and
 * swaps which of the login and logout buttons is shown.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class googleLogin : MonoBehaviour {
	public GameObject loginButton;
	public GameObject logoutButton;
	public int signIntoGoogle;
	private levelManager lManager;

	void Awake(){
	}

	public void Login(){
		// Play Games is configured and activated before authenticating. On failure the callback
		// changes nothing, so the buttons and signin keep their earlier values.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				PlayerPrefs.SetInt ("signin", 1);
				PlayerPrefs.Save ();
				loginButton.SetActive (false);
				logoutButton.SetActive (true);
			}
		});
	}

	public void Logout(){
		PlayGamesPlatform.Instance.SignOut ();
		PlayerPrefs.SetInt ("signin", 0);
		PlayerPrefs.Save ();
		logoutButton.SetActive (false);
		loginButton.SetActive (true);
	}
}
