using UnityEngine;
using System.Collections;
/// <summary>
/// This is a main data container. 
/// It holds the variables that we want to pass between 
/// different game states such as current point and best point.
/// </summary>
public partial class GameData : MonoBehaviour
{
    #region Variables INSANE
    public int sUpCard;
    public int sHideCard;
    public double sResult;
    public int sCountHide;
    public double sLastTime;
    public double sExtendTime;
    public double sInsaneResult;
    #endregion
    public double nextLevelDelay = 0.2;
    public double mistakePenalty = 5.0;
    public double accuracyModifier;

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
