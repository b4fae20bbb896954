/*
 * Handles the Google Play Games sign-in and sign-out buttons, swapping which buttons are visible
 * and storing the state as the signin preference, 1 or 0.
 */
using UnityEngine;
using GooglePlayGames;

public class signInOutCall : MonoBehaviour {

	public GameObject signInObject;
	public GameObject signOutObject;

	public GameObject achievementButton;
	public GameObject leaderboardButton;


public void GPSsignIn () {

    GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
            .Build();

GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
// Activate the Google Play Games platform
GooglePlayGames.PlayGamesPlatform.Activate();

	// The callback runs once authentication finishes. On failure nothing changes, so the sign-in
	// button stays up and the preference is left as it was.
	Social.localUser.Authenticate((bool success) => {

           if (success) {
               
	 		signOutObject.SetActive(true);
	 		signInObject.SetActive(false);
	 		achievementButton.SetActive(true);
	 		leaderboardButton.SetActive(true);

  			PlayerPrefs.SetInt("signin", 1);
			PlayerPrefs.Save();
           }
        });

}

/// <summary>
/// Unlike sign-in, this hides the buttons and clears the preference at once, without waiting for
/// any result.
/// </summary>
public void GPSsignOut() {

GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

	signInObject.SetActive(true);
	signOutObject.SetActive(false);
	achievementButton.SetActive(false);
	leaderboardButton.SetActive(false);

  	PlayerPrefs.SetInt("signin", 0);
	PlayerPrefs.Save();
	
}
}
