/*
 * Shuffle step between level setup and play. After SHUFFLE_DELAY it confirms every card in
 * GameData.originCards still exists, turns them all face down and swaps the target positions of
 * random pairs. On the next frame it hands over to StatePlaying. If a card reference has been
 * destroyed, it falls back to StateClassicInit to rebuild the deck.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using Assets.Scripts.States;
namespace Assets.Scripts.States
{
    public class StateShuffle : IStateBase
    {
        #region Variables CLASSIC
        private bool shuffled;
        private float delay;
        private GameData gameData;
        private StateManager stateRef;
        #endregion

        #region Main
        public StateShuffle(StateManager sm)
        {
            delay = GameOption.SHUFFLE_DELAY;
            stateRef = sm;
            gameData = sm.GetComponent<GameData>();
        }
        #endregion

        #region Private Methods
        private void Shuffle()
        {
            //reset all card
            if (gameData == null)
            {
                Debug.Log("NULLLLL");
            }

            foreach (GameObject card in gameData.originCards)
            {
                if (card != null)
                {
                    Debug.Log(card.name);
                    card.SendMessage("TurnDown");
                }
            }
            // Ten random pair swaps of ShufflePos; Random.Range with int bounds excludes the upper
            // bound, so indices stay in 0..Count-1, and a pair may be the same card, which leaves
            // it in place.
            for (int i = 0; i < 10; i++)
            {
                SwapPos(
                (GameObject)gameData.originCards[UnityEngine.Random.Range(0, gameData.originCards.Count)],
                      (GameObject)gameData.originCards[UnityEngine.Random.Range(0, gameData.originCards.Count)]
                );
            }
            shuffled = true;

        }
        private void SwapPos(GameObject go1, GameObject go2)
        {
            Vector3 temp = go1.GetComponent<SkillControl>().ShufflePos;
            go1.GetComponent<SkillControl>().ShufflePos = go2.GetComponent<SkillControl>().ShufflePos;
            go2.GetComponent<SkillControl>().ShufflePos = temp;
            // Both cards are told to start moving toward their new ShufflePos.
            go1.SendMessage("StartShuffle");
            go2.SendMessage("StartShuffle");
        }
        private bool CheckExist()
        {
            // TrimToSize only shrinks the list's capacity; it does not drop entries.
            gameData.originCards.TrimToSize();
            foreach (GameObject card in gameData.originCards)
            {
                // A destroyed Unity object compares equal to null, so destroyed cards are caught
                // here as well as empty entries.
                if (card == null)
                {
                    Debug.Log("NULLL , MUST INIT AGAIN");
                    stateRef.SwitchState(new StateClassicInit(stateRef));
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Update
        public void StateUpdate()
        {
            // shuffled is set on the frame Shuffle runs, so the switch to StatePlaying happens one
            // frame later.
            if (shuffled)
            {
                stateRef.SwitchState(new StatePlaying(stateRef));
            }
            else
            {
                if (delay > 0f)
                {
                    delay -= Time.deltaTime;
                    return;
                }
                
                if (CheckExist())
                {
                    Shuffle();
                }
            }
        }
        #endregion

        #region GUI
        public void ShowIt()
        {
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height - 70, Screen.width / 4, Screen.height / 25), GameOption.BUTTON_MAIN))
            {
                GameObject.Find("UIMusic").audio.Play();
                Application.LoadLevel(GameOption.LEVEL_CLASSIC + 1);
                stateRef.SwitchState(new StateMainMenu(stateRef));
            }
        }
        #endregion
    }
}
