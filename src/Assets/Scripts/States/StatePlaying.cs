/*
 * Core matching loop of the card game, driven once per frame by StateUpdate. A shared delay timer
 * gates everything: while it runs no input is read, so flipped cards stay visible. A click or
 * touch puts a card into GameData.chosenCard. ProcessTurn flips it and compares it with the hero
 * of the cards already up, then either hides a completed set and plays a streak sound, or marks a
 * mismatch that a later frame turns back down. After each turn the win check counts hidden cards
 * and, once all are hidden, records the time and high score and switches to StateWin.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
namespace Assets.Scripts.States
{
    public class StatePlaying : IStateBase
    {
        #region Variables
        private GameData gameData;
        private StateManager stateRef;
        public enum GAME_STATE
        {
            PLAYING = 5, PLAYING_RIGHT_CHOSEN = 6, PLAYING_WRONG_CHOSEN = 7, RESET = 8, WIN = 9, LOSE = 10
        }

        /// <summary>
        /// Seconds left before input and turn logic resume; set from a different constant at start,
        /// after a mismatch and after a completed set.
        /// </summary>
        private float delay;
        private GAME_STATE GAME_CURRENT_STATE;
        #endregion

        #region Main
        public StatePlaying(StateManager sm)
        {
            delay = GameOption.PLAYING_DELAY;
            GAME_CURRENT_STATE = GAME_STATE.PLAYING;
            stateRef = sm;
            gameData = sm.GetComponent<GameData>();
            foreach (GameObject bgMusic in GameObject.FindGameObjectsWithTag("BGMusic"))
            {
                bgMusic.audio.Stop();
            }
            GameObject.Find("BGMusic").audio.clip = stateRef.GetComponent<GameOption>().playSound;
            GameObject.Find("BGMusic").audio.loop = true;
            GameObject.Find("BGMusic").audio.Play();
        }
        #endregion

        #region Private Methods
        private bool CheckWin()
        {
            // A card counts as finished once it carries the HideCard tag, so the game is won when
            // that count equals the number of cards in originCards.
            int hiddenCount = GameObject.FindGameObjectsWithTag("HideCard").GetLength(0);
            if (hiddenCount ==  gameData.originCards.Count)
            {
                gameData.result += (System.DateTime.Now - gameData.startGameTime).TotalSeconds;
                stateRef.SwitchState(new StateWin(stateRef));
                // PlayerPrefs returns 0 for a missing key, so 0 is treated as no stored score yet;
                // after that only a smaller time replaces it, e.g. a stored 120 and a result of 95
                // stores 95.
                if (PlayerPrefs.GetFloat("HighScore") == 0)
                {
                    PlayerPrefs.SetFloat("HighScore", (float)gameData.result);
                }
                if (PlayerPrefs.GetFloat("HighScore") > gameData.result)
                {
                    PlayerPrefs.SetFloat("HighScore", (float)gameData.result);
                }
                return true;
            }
            return false;
        }
        public void HandleInput()
        {
            if (Input.GetMouseButtonDown(0) == false && Input.touchCount <= 0)
                return;
            Vector2 screenPos = Input.mousePosition;

            // A touch overrides the mouse position, but only in its Began phase, so a held or
            // moving finger selects nothing.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                    screenPos = touch.position;
                else
                    return;
            }

            // A raycast with zero direction acts as a point query at the tapped world position,
            // returning the 2D colliders under it.
            RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(screenPos), Vector2.zero);

            if (hits.Length > 0)
            {
                RaycastHit2D topHit = hits[0];

                // depending on what we touched we can call method
                if (topHit.collider.gameObject.name.Equals("Card"))
                {
                    gameData.chosenCard = topHit.collider.gameObject;
                }
            }
        }
        private void ProcessTurn()
        {

            if (gameData.chosenCard != null)
            {
                // Only face-down cards are played; any other card leaves chosenCard set until a
                // later click replaces it.
                if (gameData.chosenCard.tag.Equals(SkillControl.DOWN_CARD))
                {
                    gameData.chosenCardHeroName = gameData.chosenCard.GetComponent<SkillControl>().GetHeroName();
                    gameData.chosenCard.SendMessage("TurnUp");
                    // The first card turned up fixes the hero that the rest of the set must match.
                    if (gameData.upCards.Count == 0)
                    {
                        gameData.chosenHero = gameData.chosenCardHeroName;
                        gameData.upCards.Add(gameData.chosenCard);
                    }
                    else if (gameData.chosenHero.Equals(gameData.chosenCardHeroName) == false)
                    {
                        // A mismatch breaks the streak and switches to PLAYING_WRONG_CHOSEN; the
                        // card was already turned up but is not added to upCards, and the longer
                        // delay keeps the cards visible before TurnDownAll runs.
                        gameData.multiKill = 0;
                        GAME_CURRENT_STATE = StatePlaying.GAME_STATE.PLAYING_WRONG_CHOSEN;
                        delay = GameOption.WRONG_CHOSEN_DELAY;
                    }
                    else
                    {
                        gameData.upCards.Add(gameData.chosenCard);
                    }
                    if (CheckCompleteTurn())
                    {
                        // multiKill is raised before playKillEffect, so the first set after a
                        // break plays as 1 and the next consecutive set as 2, a double kill.
                        gameData.multiKill++;
                        playKillEffect();
                        //play right chosen effect
                        HideCompletedCards();
                        delay = GameOption.HIDE_DELAY;
                    }

                    gameData.chosenCard = null;

                }
            }
        }
        private void playKillEffect()
        {
            // First blood takes precedence over every streak count, so the first set after Restart
            // gets that sound even though multiKill is 1.
            if (gameData.firstBlood)
            {
                gameData.firstBlood = false;
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().firstbloodSound;
            }
            else if (gameData.multiKill == 2)
            {
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().doubleKillSound;
            }
            else if (gameData.multiKill == 3)
            {
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().tripleKillSound;
            }
            else if (gameData.multiKill == 4)
            {
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().ultraKillSound;
            }
            else if (gameData.multiKill == 5)
            {
                // Five consecutive sets play the rampage clip and restart the streak, so the sixth
                // counts as 1 again.
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().rampageSound;
                gameData.multiKill = 0;
            }
            else
            {
                GameObject.Find("GameManager").audio.clip = stateRef.GetComponent<GameOption>().coinsSound;
            }
            GameObject.Find("GameManager").audio.Play();
        }
        private bool CheckCompleteTurn()
        {
            // A set needs difficult + 1 cards, e.g. difficult 1 means pairs and difficult 2 means
            // triples, and every card must show chosenHero.
            if (gameData.upCards.Count > gameData.difficult)
            {
                foreach (GameObject chosenCard in gameData.upCards)
                {
                    if (chosenCard.GetComponent<SkillControl>().GetHeroName().Equals(gameData.chosenHero) == false)
                    {
                        //match false
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        private void HideCompletedCards()
        {
            // Clears the turn data first so the next flip starts a new set, then hides every card
            // tagged UpCard in the scene.
            gameData.chosenHero = string.Empty;
            gameData.upCards.Clear();

            foreach (GameObject upCard in GameObject.FindGameObjectsWithTag("UpCard"))
            {
                upCard.SendMessage("Hide");
            }
        }
        private void TurnDownAll()
        {
            gameData.chosenHero = string.Empty;
            gameData.upCards.Clear();

            foreach (GameObject upCard in GameObject.FindGameObjectsWithTag("UpCard"))
            {
                upCard.SendMessage("TurnDown");
            }
        }
        #endregion

        #region Update
        public void StateUpdate()
        {
            // While the delay runs, input is not read at all, so clicks in that window are lost
            // rather than queued.
            if (delay > 0f)
            {
                delay -= Time.deltaTime;
                return;
            }
            HandleInput();
            //PLAYING
            if (GAME_CURRENT_STATE == GAME_STATE.PLAYING)
            {
                ProcessTurn();
                // Must follow ProcessTurn so the win check sees this frame's turn; on success the
                // StateManager already points at StateWin.
                if (CheckWin())//call after process turn
                {
                    GAME_CURRENT_STATE = GAME_STATE.WIN;
                }
            }
            else if (GAME_CURRENT_STATE == GAME_STATE.WIN)
            {
                Debug.Log(gameData.result);
            }
            else if (GAME_CURRENT_STATE == GAME_STATE.PLAYING_WRONG_CHOSEN)
            {
                TurnDownAll();
                GAME_CURRENT_STATE = GAME_STATE.PLAYING;
                //reset wrong chosen card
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
