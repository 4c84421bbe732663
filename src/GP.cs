/*
 * Draws a status label and a rank button. Pressing the button activates the Google Play Games
 * platform and signs the local user in. On success the leaderboard UI opens; on failure a message
 * is stored, and the label shows it on later frames.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GP : MonoBehaviour {

    private string msg = string.Empty;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 3, Screen.width / 4, Screen.height / 10), msg);

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2 + 60, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_RANK))
        {
            PlayGamesPlatform.Activate();
            ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("LEADERBOARD_ID_PLACEHOLDER");

            // The callback's flag picks the branch; msg stays empty until a sign-in fails.
            Social.localUser.Authenticate((bool success) =>
            {
                // handle success or failure
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
                else
                {
                    msg = "Failed to sign in with Google Play Games.";
                }
            });
        }
    }
}
