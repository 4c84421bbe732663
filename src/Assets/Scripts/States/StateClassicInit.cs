/*
 * Prepares a classic-mode round. The constructor loads the scene named by game type plus level
 * number, unless that scene is already active. StateUpdate then counts down a delay and gathers
 * the card objects into the shared GameData list. On the update after that, control passes to a
 * shuffle state. The button drawn by ShowIt instead reloads the first classic scene and switches
 * to the main menu state.
 */
using System;
using Assets.Scripts.Interfaces;
using UnityEngine;

namespace Assets.Scripts.States
{
	public class StateClassicInit : IStateBase
	{

        bool initCompleted = false;
        GameData gameData;
        StateManager stateRef;
        float delay = 0;

		public StateClassicInit (StateManager sm)
		{
            // InitCards runs only after this many seconds of frame time have been subtracted; the
            // default of 3 seconds is about 180 updates at 60 fps.
            delay = GameOption.INIT_DELAY;
            Debug.Log("Classic Init begin");
            stateRef = sm;
            gameData = sm.GetComponent<GameData>();
		    // The scene name is a concatenation, e.g. gameType "Classic" and level 1 give
		    // "Classic1"; loading is skipped when that scene is already current.
		    if (Application.loadedLevelName != gameData.gameType + gameData.currentLevel)
            {
                Application.LoadLevel(gameData.gameType + gameData.currentLevel);
            }
		}

        void InitCards()
        {
            gameData.originCards.Clear();

            foreach (GameObject go in GameObject.FindGameObjectsWithTag("Card"))
            {
                gameData.originCards.Add(go);
                // Retagging means a later search for "Card" no longer finds these objects.
                go.tag = SkillControl.UP_CARD;
            }
            Debug.Log("Card count : " + gameData.originCards.Count);
            
            // The switch to shuffling happens on the next StateUpdate call, not in this one.
            initCompleted = true;
        }

        public void StateUpdate()
        {
            if (initCompleted)
            {
                stateRef.SwitchState(new StateShuffle(stateRef));
                Debug.Log("Classic Init completed");
            }
            else
            {
                if (delay > 0)
                {
                    delay -= Time.deltaTime;
                    return;
                }
                InitCards();
            }
        }

        public void ShowIt()
        {
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_MAIN))
            {
                GameObject.Find("UIMusic").audio.Play();
                Application.LoadLevel(GameOption.LEVEL_CLASSIC + 1);
                stateRef.SwitchState(new StateMainMenu(stateRef));
            }
        }
	}
}
