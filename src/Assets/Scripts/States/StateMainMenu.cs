/*
 * Main menu state: its constructor starts the background music, and its GUI offers two
 * side-by-side buttons that either start a classic run or enter insane mode. Each button plays the
 * UI click sound, loads the matching level and hands control to the next state through the shared
 * StateManager.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
namespace Assets.Scripts.States
{
    public class StateMainMenu : IStateBase
    {
        #region Variables
        GameData gameData;
        private StateManager stateRef;
        #endregion

        #region Main
        public StateMainMenu(StateManager sm)
        {
            stateRef = sm;
            gameData = sm.GetComponent<GameData>();
            GameObject.Find("BGMusic").audio.Play();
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
            //classic
            if (GUI.Button(new Rect(Screen.width / 4 - 10, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_CLASSIC))
            {
                GameObject.Find("UIMusic").audio.Play();
                // Silences every tagged background track, not only the one named BGMusic.
                foreach (GameObject bgMusic in GameObject.FindGameObjectsWithTag("BGMusic"))
                {
                    bgMusic.audio.Stop();
                }
                // Resets the shared GameData counters and card lists before the run, and the new
                // timestamp becomes the start that StatePlaying's win check measures elapsed time
                // from.
                gameData.Restart();
                gameData.startGameTime = System.DateTime.Now;
                gameData.gameType = GameOption.LEVEL_CLASSIC;
                Application.LoadLevel(GameOption.LEVEL_CLASSIC + gameData.currentLevel);
                stateRef.SwitchState(new Assets.Scripts.States.StateClassicInit(stateRef));
            }
            //insane
            if (GUI.Button(new Rect(Screen.width / 2 + 10, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_INSANE))
            {
                GameObject.Find("UIMusic").audio.Play();

                Application.LoadLevel(GameOption.LEVEL_INSANE);
                stateRef.SwitchState(new Assets.Scripts.States.StateInsane(stateRef));
            }
        }
        #endregion
    }
}
