// The engine's part of the scenes: the objects each level holds, with blank placeholder art.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Levels
{
    static readonly string[] sprites = { "Axe_1", "Lina_1", "Axe_2", "Lina_2", "Axe_3", "Lina_3", "Axe_4", "Lina_4" };

    public static void Add()
    {
        // Each name maps to a build action that Application.LoadLevel queues and Player.Frame runs
        // at the start of the next frame; a later AddLevel with the same name replaces the earlier
        // one.
        Player.AddLevel("Classic1", Classic1);
        // The "Insane" level is built by Camera alone, so its scene holds only a camera, with no
        // cards or scripts.
        Player.AddLevel("Insane", Camera);
        Player.AddLevel("Round", Round);
    }

    #region Levels
    static void Classic1()
    {
        Camera();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<StateManager>();
        manager.AddComponent<GameData>();
        GameOption option = manager.AddComponent<GameOption>();
        // Fills every public AudioClip field of GameOption with a placeholder named after the
        // field, so the sources set up below get non-null clips and AudioSource.Play logs a clip
        // name rather than "no clip".
        foreach (FieldInfo field in typeof(GameOption).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(option, new AudioClip { name = field.Name });
            }
        }
        option.winStyle = new GUIStyle();
        manager.AddComponent<AudioSource>();

        GameObject music = new GameObject("BGMusic");
        music.tag = "BGMusic";
        music.AddComponent<BGMusic>();
        music.AddComponent<AudioSource>().clip = option.menuSound;

        GameObject click = new GameObject("UIMusic");
        click.AddComponent<UIMusic>();
        click.AddComponent<AudioSource>().clip = option.buttonClickSound;
        // The cards are built after the managers, so they come later in Player.objects.
        Cards();
    }

    static void Round()
    {
        Camera();
        new GameObject("MainControl").AddComponent<MainControl>();
        new GameObject("HUDManager").AddComponent<HUDControl>();
        new GameObject("GP").AddComponent<GP>();
        GameObject play = new GameObject("PlayButton");
        // With the 120 by 40 box below, a tap counts on this button from x 340 to 460 and y 540 to
        // 580, because Physics2D.RaycastAll tests a box centred on the position.
        play.transform.position = new Vector3(400, 560, 0);
        play.AddComponent<BoxCollider2D>().size = new Vector2(120, 40);
        Cards();
    }

    static void Camera()
    {
        // Camera.main returns the first object with a Camera, and both levels build this camera
        // first; ScreenToWorldPoint returns its input unchanged, so screen points and world points
        // are the same.
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    /// <summary>
    /// Eight cards in two rows of four, each named "Card" and tagged "Card".
    /// </summary>
    static void Cards()
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            GameObject card = new GameObject("Card");
            card.tag = "Card";
            // Index i sets column i % 4 and row i / 4: i = 0 gives (160, 400) and i = 5 gives
            // (320, 200), so the top row sits at y 400 and the bottom row at y 200.
            card.transform.position = new Vector3(160 + 160 * (i % 4), 400 - 200 * (i / 4), -10);
            card.AddComponent<SkillControl>();
            card.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprites[i] };
            // The 100 by 140 box is smaller than the 160 and 200 spacing between cards, so a tap
            // hits at most one card.
            card.AddComponent<BoxCollider2D>().size = new Vector2(100, 140);
        }
    }
    #endregion

    #region Screen
    /// <summary>
    /// The cards not hidden, top row first, left to right.
    /// </summary>
    public static List<GameObject> Shown()
    {
        List<GameObject> cards = new List<GameObject>();
        // All three tags are gathered, so a card is listed under whichever of them it carries.
        foreach (string tag in new[] { "Card", SkillControl.UP_CARD, SkillControl.DOWN_CARD })
        {
            cards.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }
        // Higher y sorts first, so the top row comes first, then left to right by x; the printed
        // numbers and Program's "tap <n>" both depend on this order.
        cards.Sort((a, b) => a.transform.position.y != b.transform.position.y
            ? b.transform.position.y.CompareTo(a.transform.position.y)
            : a.transform.position.x.CompareTo(b.transform.position.x));
        return cards;
    }

    /// <summary>
    /// The level, what the GUI drew, and each card shown as its sprite when face up.
    /// </summary>
    public static string Text()
    {
        List<string> lines = new List<string> { "--- " + Application.loadedLevelName + " ---" };
        foreach (string drawn in Player.Drawn)
        {
            if (drawn != string.Empty)
            {
                lines.Add(drawn);
            }
        }
        List<string> cards = new List<string>();
        foreach (GameObject card in Shown())
        {
            // The default rotation has y = 0, and turning about the y axis makes y nonzero, so any
            // turned card prints as "down".
            string face = card.transform.rotation.y == 0 ? card.GetComponent<SpriteRenderer>().sprite.name : "down";
            // Numbers start at 1 in sorted order, for example "1:Axe_1 2:down".
            cards.Add(cards.Count + 1 + ":" + face);
        }
        if (cards.Count > 0)
        {
            lines.Add("cards " + string.Join(" ", cards));
        }
        // Program prints only when this whole string changes, so any difference in a label or a
        // card reprints the screen.
        return string.Join("\n", lines);
    }
    #endregion
}
