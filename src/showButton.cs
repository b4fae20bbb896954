/*
 * On start, shows the sign-out button if Play Games already has an authenticated user. Otherwise
 * it configures and activates the Play Games platform with default settings and shows the sign-in
 * button.
 */
using UnityEngine;

public class showButton : MonoBehaviour {

public GameObject signIn;
public GameObject signOut;


void Start () {

	if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
    
    signOut.SetActive(true);
    signIn.SetActive(false);
    
    } else {

        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
            .Build();

GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
// Activate the Google Play Games platform
GooglePlayGames.PlayGamesPlatform.Activate();
	
	signIn.SetActive(true);
    signOut.SetActive(false);
	}
}
}
