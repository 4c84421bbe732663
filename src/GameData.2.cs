using UnityEngine;
using System.Collections;
/// <summary>
/// This is a main data container. 
/// It holds the variables that we want to pass between 
/// different game states such as current point and best point.
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Holds the first GameData created, so per-run values survive scene loads; later copies are
    /// destroyed.
    /// </summary>
    private static GameData instanceRef;
    #region Variables CLASSIC
    public int currentLevel;
    public int difficult;
    public string chosenHero;
    public string chosenCardHeroName;
    public bool firstBlood;
    public int multiKill;
    public ArrayList upCards;
    public ArrayList originCards;
    public GameObject chosenCard;
    public string gameType;
    #endregion

    #region Variables INSANE
    public int sUpCard;
    public int sHideCard;
    public double sResult;
    public int sCountHide;
    public double sLastTime;
    public double sExtendTime;
    public double sInsaneResult;
    #endregion
	/// <summary>
	/// Total seconds across all levels of a classic run; CheckWin adds each level's elapsed time.
	/// </summary>
	public double result = 0;
    public double nextLevelDelay = 0.2;
    public double mistakePenalty = 5.0;
    public double accuracyModifier;
    public System.DateTime startGameTime;
    public bool authenticated = false;
      #region Monobhevior functions
      private void Awake()
    {
        // Only the first instance is kept across loads. A copy brought in by a reloaded scene is
        // destroyed at once.
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
        upCards = new ArrayList();
        originCards = new ArrayList();
    }
    #endregion

    /// <summary>
    /// Clears per-run state before a classic run. currentLevel and difficult are kept, so a new run
    /// starts at the level last reached. sExtendTime starts at 10, not 0.
    /// </summary>
    public void Restart()
    {
        firstBlood = true;
        chosenHero = string.Empty;
        chosenCardHeroName = string.Empty;
        multiKill = 0;

        upCards = new ArrayList();
        originCards = new ArrayList();
       
        sUpCard = 0;
        sHideCard = 0;
        sCountHide = 0;
        result = 0f;
        sResult = 0f;
        sLastTime = 0f;
        sExtendTime = 10f;
        sInsaneResult = 0f;

        startGameTime = System.DateTime.Now;
    }
}
