/*
 * Game state for the insane mode: it makes sure the insane level is loaded, does no per-frame
 * work, and draws one button that returns to the main menu.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
namespace Assets.Scripts.States
{
    public class StateInsane: IStateBase
    {
        private StateManager stateRef;

        #region Main
        public StateInsane(StateManager sm)
        {
            stateRef = sm;
            // Reloads only when another level is current, so arriving already in the insane level
            // does not restart it.
            if (Application.loadedLevelName != GameOption.LEVEL_INSANE)
            {
                Application.LoadLevel(GameOption.LEVEL_INSANE);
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
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width/8, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_MAIN))
            {
                GameObject.Find("UIMusic").audio.Play();
                Application.LoadLevel(GameOption.LEVEL_CLASSIC + 1);
                stateRef.SwitchState(new StateMainMenu(stateRef));
            }
        }
        #endregion
    }
}
