/*
 * Gathers tuning values, button captions and scene-name prefixes as static fields, so other
 * classes read them without an instance. Audio clips, a GUI style and icons are per-instance
 * fields. StateClassicInit reads INIT_DELAY, BUTTON_MAIN and LEVEL_CLASSIC, and GP reads
 * BUTTON_RANK.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameOption : MonoBehaviour {

    public static float WRONG_CHOSEN_DELAY = 0.4f;
    public static float HIDE_DELAY = 0.1f;
    /// <summary>
    /// Seconds StateClassicInit waits before collecting cards.
    /// </summary>
    public static float INIT_DELAY = 3f;
    public static float SHUFFLE_DELAY = 0.2f;
    public static float PLAYING_DELAY = 0.2f;

    public static int difficultLevel = 3;

    public static string BUTTON_PLAY = "Play";
    public static string BUTTON_MAIN = "Main Menu";
    public static string BUTTON_CREDIT = "Credit";
    public static string BUTTON_CLASSIC = "Classic Mode";
    public static string BUTTON_INSANE = "Insane Mode";
    public static string BUTTON_REPLAY = "Replay";
    public static string BUTTON_RANK = "Your Rank";

    public static string LEVEL_INSANE = "Insane";
    /// <summary>
    /// Scene prefix with a level number appended, so "Classic" + 1 loads "Classic1".
    /// </summary>
    public static string LEVEL_CLASSIC = "Classic";

    public static int CLASSIC_MAX_LV = 1;

    public AudioClip coinsSound;
    public AudioClip firstbloodSound;
    public AudioClip doubleKillSound;
    public AudioClip tripleKillSound;
    public AudioClip ultraKillSound;
    public AudioClip rampageSound;
    public AudioClip godlikeSound;

    public AudioClip menuSound;
    public AudioClip playSound;
    public AudioClip buttonClickSound;
    public AudioClip victorySound;

    public GUIStyle winStyle;
    public Texture2D playIcon;
    public Texture2D creditIcon;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
