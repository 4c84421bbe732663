/*
 * Runs a card-matching game as a state machine advanced once per frame. While a delay is pending
 * all work is suspended; otherwise input is read and the current state decides the step. INIT
 * collects the cards, and the play button then moves from MAIN to SHUFFLE. In PLAYING, clicked
 * cards turn up, same-hero picks are grouped and full groups are hidden, and the game reaches WIN
 * once every card is hidden. Cards are driven through SendMessage to their SkillControl and found
 * again by their tags, so tags act as shared card state.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainControl : MonoBehaviour {

    public enum GAME_STATE
    {
        INIT,
        SHUFFLE,
        ADS,
        MAIN,
        CREDIT,
        PLAYING,
        PLAYING_RIGHT_CHOSEN,
        PLAYING_WRONG_CHOSEN,
        RESET,
        WIN,
        LOSE
    };

    /// <summary>
    /// Values without a branch in Update (ADS, CREDIT, PLAYING_RIGHT_CHOSEN, LOSE) leave the
    /// machine idle apart from input handling.
    /// </summary>
    public GAME_STATE GAME_CURRENT_STATE = GAME_STATE.INIT;

    /// <summary>
    /// These per-instance delays, not GameOption's statics, are the ones Update applies.
    /// </summary>
    public float WRONG_CHOSEN_DELAY = 0.4f;
    public float HIDE_DELAY = 0.1f;
    public float INIT_DELAY = 0.5f;
    public float SHUFFLE_DELAY = 1;

    public int difficultLevel = 3;

    private bool isPlaying = true;
    private bool isStartNewGame = true;
    private bool isCompleted = false;
    private bool InputEnabled = true;
    private DateTime startGameTime = DateTime.MinValue;

    private System.Collections.ArrayList upCards = new System.Collections.ArrayList();
    private System.Collections.ArrayList originCards = new System.Collections.ArrayList();
    private GameObject chosenObject;
    private GameObject chosenCard;
    private string chosenHero = string.Empty;
    private string chosenCardHeroName = string.Empty;

    private float delayTime = 0f;
    private double result = 0;

    // Use this for initialization
    void Start () {
        GAME_CURRENT_STATE = GAME_STATE.INIT;
	}
	
	// Update is called once per frame
	void Update () {
        print(Time.deltaTime);
        // HandleInput is skipped during the countdown too, so clicks made then are not seen.
        if(delayTime > 0)
        {
            delayTime -= Time.deltaTime;
            return;
        }

        // Input is read before the state step, so a click is acted on in the same frame.
        HandleInput();

        if (GAME_CURRENT_STATE == GAME_STATE.INIT)
        {
            print("INIT");
            InitCards();
            delayTime = INIT_DELAY;
            GAME_CURRENT_STATE = GAME_STATE.MAIN;
        }
        else if(GAME_CURRENT_STATE == GAME_STATE.MAIN)
        {
            print("MAIN");
            CheckMainAction();
        }
        else if (GAME_CURRENT_STATE == GAME_STATE.RESET)
        {
            print("RESET");
            // Reset empties originCards and retags every card "Card", so INIT must run next to
            // collect them again.
            Reset();
            delayTime = 0f;
            GAME_CURRENT_STATE = GAME_STATE.INIT;
        }
        else if (GAME_CURRENT_STATE == GAME_STATE.SHUFFLE)
        {
            print("SHUFF");
            Shuffle();
            delayTime = SHUFFLE_DELAY;
            GAME_CURRENT_STATE = GAME_STATE.PLAYING;
        }
        else if (GAME_CURRENT_STATE == GAME_STATE.PLAYING)
        {
            print("PLAYING");            
            ProcessTurn();
            // SendMessage runs Hide at once, so a group hidden this frame already counts toward
            // the win.
            if(CheckWin())
            {
                GAME_CURRENT_STATE = GAME_STATE.WIN;
            }
        }else if(GAME_CURRENT_STATE == GAME_STATE.WIN)
        {
            print("WIN");
            ShowResult();
        }
        else if (GAME_CURRENT_STATE == GAME_STATE.PLAYING_WRONG_CHOSEN)
        {
            print("WRONG CHOSEN");
            // Reached only after WRONG_CHOSEN_DELAY has elapsed, so the mismatched card stays
            // visible that long before all up cards flip back.
            TurnDownAll();
            GAME_CURRENT_STATE = GAME_STATE.PLAYING;
        }
	}

    IEnumerator Delay(float f)
    {
        yield return new WaitForSeconds(f);
    }

    void Shuffle()
    {
        foreach (GameObject g in originCards)
        {
            g.SendMessage("TurnDown");
        }

        // Ten random pairs swap target positions; both indices may coincide, so some cards can
        // keep their place.
        for (int i = 0; i < 10; i++)
        {
            SwapPos((GameObject)originCards[UnityEngine.Random.Range(0, originCards.Count)], (GameObject)originCards[UnityEngine.Random.Range(0, originCards.Count)]);
        }


        // Clears the play-button click that started the game; otherwise PLAYING would read it as a
        // reset request.
        chosenObject = null;
    }

    void SwapPos(GameObject go1, GameObject go2)
    {
        // Only target positions are exchanged; the cards glide there over later frames once
        // StartShuffle sets their state.
        Vector3 temp = go1.GetComponent<SkillControl>().ShufflePos;
        print("go1 " + temp);
        go1.GetComponent<SkillControl>().ShufflePos = go2.GetComponent<SkillControl>().ShufflePos;
        print("go1 shuffle" + go1.GetComponent<SkillControl>().ShufflePos);
        go2.GetComponent<SkillControl>().ShufflePos = temp;
        go1.SendMessage("StartShuffle");
        go2.SendMessage("StartShuffle");
    }

    void CheckMainAction()
    {
        if(chosenObject != null && chosenObject.name.Equals("PlayButton"))
        {
            // Start time for the elapsed-seconds result computed in CheckWin.
            startGameTime = DateTime.Now;
            GAME_CURRENT_STATE = GAME_STATE.SHUFFLE;
        }
    }

    void ShowResult()
    {
        
        GameObject.Find("HUDManager").GetComponent<HUDControl>().Result = result;
    }

    bool CheckWin()
    {
        // The game is won when the number of cards tagged HideCard equals the number collected,
        // e.g. 12 of 12.
        int hiddenCount = GameObject.FindGameObjectsWithTag("HideCard").GetLength(0);
        if (hiddenCount == originCards.Count)
        {
            result = (DateTime.Now - startGameTime).TotalSeconds;
            return true;
        }
        return false;
    }

    //Reset chosen info
    void Reset()
    {
        foreach (GameObject g in originCards)
        {
            g.SendMessage("StopShuffle");
            g.SendMessage("GoBack");
            g.SendMessage("TurnUp");
            // Start, rerun after GoBack, stores the card's restored pose again as both its origin
            // and its shuffle target.
            g.SendMessage("Start");
            g.tag = "Card";
        }
        upCards.Clear();
        originCards.Clear();
        chosenHero = string.Empty;
        chosenCardHeroName = string.Empty;
        chosenObject = null;
        chosenCard = null;
    }

    void ProcessTurn()
    {
        //If user click on button, reset game
        if (chosenObject != null && chosenObject.name.Equals("PlayButton"))
        {
            GAME_CURRENT_STATE = GAME_STATE.RESET;
            return;
        }

        //If user clicked on cards
        if (chosenCard != null && chosenCard.tag.Equals(SkillControl.DOWN_CARD))
        {
            chosenCardHeroName = chosenCard.GetComponent<SkillControl>().GetHeroName();
            chosenCard.SendMessage("TurnUp");
            // The first card turned up fixes the hero that the rest of the group must match.
            if (upCards.Count == 0)
            {
                chosenHero = chosenCardHeroName;
                upCards.Add(chosenCard);
            }
            else
            {
                // A mismatch is not added to upCards; the delay leaves it visible, then
                // TurnDownAll flips every UpCard, this one included.
                if (!chosenHero.Equals(chosenCardHeroName))
                {
                    GAME_CURRENT_STATE = GAME_STATE.PLAYING_WRONG_CHOSEN;
                    delayTime = WRONG_CHOSEN_DELAY;
                }
                else
                {
                    upCards.Add(chosenCard);
                }
            }

            // A group needs more than difficultLevel matching cards, e.g. with difficultLevel 3
            // the fourth match completes it.
            if(CheckCompleteTurn())
            {
                HideCompletedCards();
                delayTime = HIDE_DELAY;
            }

            // Clearing both picks makes each click count only once.
            chosenObject = null;
            chosenCard = null;
        }
    }

    bool CheckCompleteTurn()
    {
        if (upCards.Count > difficultLevel)
        {
            foreach (GameObject g in upCards)
            {
                if (!g.GetComponent<SkillControl>().GetHeroName().Equals(chosenHero))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    void HideCompletedCards()
    {
        chosenHero = string.Empty;
        upCards.Clear();

        // Found by tag, so every card tagged UpCard is hidden, since upCards has just been
        // emptied.
        foreach(GameObject g in GameObject.FindGameObjectsWithTag("UpCard"))
        {
            g.SendMessage("Hide");
        }
    }

    void TurnDownAll()
    {
        chosenHero = string.Empty;
        upCards.Clear();

        foreach (GameObject g in GameObject.FindGameObjectsWithTag("UpCard"))
        {
            g.SendMessage("TurnDown");
        }
    }

    void InitCards()
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Card"))
        {
            originCards.Add(go);
            go.tag = SkillControl.UP_CARD;
        }
        print("Card count : " + originCards.Count);
    }

    public void HandleInput()
    {
        if (!InputEnabled)
            return;
        
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
        {
            // The mouse position is used unless a touch exists, and a touch counts only in the
            // frame it begins, so a held finger does not repeat the pick.
            Vector2 rayPos = Input.mousePosition;
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    rayPos = touch.position;
                }
                else
                {
                    return;
                }
            }

            // A zero direction tests just the point under the cursor; only the first hit is used.
            RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(rayPos), Vector2.zero);
            print(hits.Length);
            if (hits.Length > 0)
            {                
                RaycastHit2D hit = hits[0];
                // Objects named exactly "Card" become the card pick; any other hit object, such as
                // the play button, becomes chosenObject.
                if(hit.collider.gameObject.name.Equals("Card"))
                {
                    chosenCard = hit.collider.gameObject;
                }else
                chosenObject = hit.collider.gameObject;
            }
        }
    }

}
