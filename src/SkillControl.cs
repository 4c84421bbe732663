/*
 * Controls one card's face, tag and position in response to messages. Turning up or down sets both
 * rotation and tag, and hiding lifts the card far upward. In the shuffle state the card glides
 * each frame toward a target position set from outside. Tags double as the card's state for code
 * that searches by tag.
 */
using UnityEngine;

public class SkillControl : MonoBehaviour {

    public enum CARD_STATE
    {
        UP = 1,
        DOWN = 2,
        HIDE = 3,
        /// <summary>
        /// Unnumbered members continue from the previous value, so SHUFFLE is 4 and TEMP is 5.
        /// </summary>
        SHUFFLE,
        TEMP
    }

    private static int NORMAL_Z = -10;
    private static int HIDE_Z = -22;
    private static int HIDE_Y = 1000;
    public static string UP_CARD = "UpCard";
    public static string DOWN_CARD = "DownCard";
    public static string HIDE_CARD = "HideCard";
    public static float SHUFFLE_SPEED = 2.5f;

    public CARD_STATE STATE = CARD_STATE.UP;

    private Vector3 originPosition = Vector3.zero;
    private Quaternion originRotation;

    Vector3 shuffledPos = Vector3.zero;
	
    /// <summary>
    /// Records the current pose as both the shuffle target and the return point for GoBack.
    /// </summary>
    void Start()
    {
        shuffledPos = transform.position;
        originPosition = transform.position;
        originRotation = new Quaternion(
            transform.rotation.x,
            transform.rotation.y, 
            transform.rotation.z, 
            transform.rotation.w);
    }

    void Update()
    {
        if (STATE == CARD_STATE.SHUFFLE)
        {
            if (!(transform.position == shuffledPos))
            {
                // Hide adds 1000 to y, above the 500 threshold, so hidden cards are left out of
                // the glide.
                if (transform.position.y < HIDE_Y / 2)
                {
                    // Each frame the card covers a fraction of the remaining gap, about 2.5/60 ≈
                    // 0.04 at 60 fps, so it slows as it nears the target.
                    transform.position = Vector3.Lerp(transform.position, shuffledPos, SHUFFLE_SPEED * Time.deltaTime);
                }
            }
        }
    }

    public Vector3 OriginPos
    {
        get { return originPosition; }
    }

    public Vector3 ShufflePos
    {
        get { return shuffledPos; }
        set { shuffledPos = value; }
    }

    public void StartShuffle()
    {
        STATE = CARD_STATE.SHUFFLE;
    }

    public void StopShuffle()
    {
        // TEMP has no branch in Update, so the glide stops where the card is.
        STATE = CARD_STATE.TEMP;
    }

    public void Hide()
    {
        tag = HIDE_CARD;
        transform.position = new Vector3(
            transform.position.x,
            transform.position.y + HIDE_Y,
            transform.position.z
            );
	}

    public void TurnUp()
    {
        tag = UP_CARD;
        transform.rotation = new Quaternion(
            0,
            0,
            0,
            1);
    }

    public void GoBack()
    {
        transform.position = originPosition;
        transform.rotation = originRotation;
    }

    public void TurnDown()
    {
        tag = DOWN_CARD;
        transform.rotation = new Quaternion(
            0,
            180,
            0,
            0);
    }

    public void Flip()
    {
        transform.Rotate(new Vector3(0f, 180f, 0f));
    }

    public string GetHeroName()
    {
        // The hero name is the sprite name up to the first underscore, e.g. "axe_2" gives "axe";
        // cards match when these prefixes are equal.
        string s = GetComponent<SpriteRenderer>().sprite.name.Split('_')[0];
        print(s);
        return s;
    }
}
