/*
 * Win state shown after a level is cleared. Its constructor activates Google Play Games and
 * switches the background music to a looping victory clip. Below the last classic level, the first
 * GUI pass increments currentLevel and sends control back to StateClassicInit. At the last level
 * it shows the run's time and the stored high score, with buttons to post to the leaderboard,
 * replay or return to the main menu.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using GooglePlayGames;


namespace Assets.Scripts.States
{
    public class StateWin : IStateBase
    {
        #region Variables
        GameData gameData;
        private bool showResult;
        private StateManager stateRef;
        #endregion

        #region Main 
        public StateWin(StateManager sm)
        {
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();
            stateRef = sm;
            gameData = sm.GetComponent<GameData>();
            foreach (GameObject bgMusic in GameObject.FindGameObjectsWithTag("BGMusic"))
            {
                bgMusic.audio.Stop();
            }
            
            // The music is restarted only when the clip is not already the victory sound.
            if (GameObject.Find("BGMusic").audio.clip != stateRef.GetComponent<GameOption>().victorySound)
            {
                GameObject.Find("BGMusic").audio.Stop();
                GameObject.Find("BGMusic").audio.clip = stateRef.GetComponent<GameOption>().victorySound;
                GameObject.Find("BGMusic").audio.loop = true;
                GameObject.Find("BGMusic").audio.Play();
            }
        }
        #endregion

        #region Update
        public void StateUpdate()
        {

        }
        #endregion
        #region GUI
        public void ShowIt()
        {
            if (gameData.currentLevel == GameOption.CLASSIC_MAX_LV)
            {
                // The cast applies to result before dividing, so integer division splits the
                // seconds into minutes and seconds, e.g. 135.7 becomes 135, shown as 2M 15s.
                GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 20, 100, 40), "YOUR SCORE : "+ (int)gameData.result/60 +"M "+ (int)gameData.result%60 +"s", stateRef.GetComponent<GameOption>().winStyle);
                GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 20, 100, 40), "HIGH SCORE : " + (int)PlayerPrefs.GetFloat("HighScore") / 60 + "M " + (int)PlayerPrefs.GetFloat("HighScore") % 60 + "s", stateRef.GetComponent<GameOption>().winStyle);
                // The rank button is drawn only after the Play Games sign-in in StateManager has
                // succeeded.
                if (gameData.authenticated && GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2 + 60, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_RANK))
                {
                    // Reports the time truncated to whole seconds and opens the leaderboard in the
                    // callback whatever ok reports.
                    Social.ReportScore((int)gameData.result, "YOUR_LEADERBOARD_ID", (bool ok) =>
                    {
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
                    });
                }
                // Replay repeats the main menu's classic start: it resets the data, restarts the
                // timer and reloads a classic level.
                if (GUI.Button(new Rect(Screen.width / 4 - 10, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_REPLAY))
                {
                    GameObject.Find("UIMusic").audio.Play();
                    foreach (GameObject bgMusic in GameObject.FindGameObjectsWithTag("BGMusic"))
                    {
                        bgMusic.audio.Stop();
                    }
                    gameData.Restart();
                    gameData.startGameTime = System.DateTime.Now;
                    gameData.gameType = GameOption.LEVEL_CLASSIC;
                    Application.LoadLevel(GameOption.LEVEL_CLASSIC + gameData.currentLevel);
                    stateRef.SwitchState(new Assets.Scripts.States.StateClassicInit(stateRef));
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 10, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_MAIN))
                {
                    GameObject.Find("UIMusic").audio.Play();
                    Application.LoadLevel(GameOption.LEVEL_CLASSIC + 1);
                    stateRef.SwitchState(new StateMainMenu(stateRef));

                }
            }
            else
            {
                // Intermediate levels skip the result screen: this runs on the first OnGUI call
                // and moves to the next level at once.
                gameData.currentLevel++;
                stateRef.SwitchState(new StateClassicInit(stateRef));
            }
        }

        #endregion
    }
}
