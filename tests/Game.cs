using System;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

// The engine is one process-wide state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives example's levels through the player loop as the example does, a frame at a time.
/// </summary>
static class Game
{
    const float Step = 0.05f;

    public static void Start(string level, bool signIn = true)
    {
        Player.Reset();
        PlayerPrefs.DeleteAll();
        LocalPlayer.refuseSignIn = !signIn;
        Levels.Add();
        Application.LoadLevel(level);
        Player.Frame(Step);
    }

    /// <summary>
    /// From the menu into a Classic run, past the init and the shuffle to the settled cards.
    /// </summary>
    public static void StartClassic()
    {
        Click(GameOption.BUTTON_CLASSIC);
        Run(GameOption.INIT_DELAY + GameOption.SHUFFLE_DELAY + 3);
    }

    public static void WinClassic(bool signIn = true)
    {
        Start("Classic1", signIn);
        StartClassic();
        Win();
    }

    /// <summary>
    /// Finds both heroes' cards in a run that began 100 seconds ago.
    /// </summary>
    public static void Win()
    {
        Data.startGameTime = DateTime.Now.AddSeconds(-100);
        TapSet("Axe");
        TapSet("Lina");
    }

    public static void Run(float seconds)
    {
        for (float time = 0; time < seconds; time += Step)
        {
            Player.Frame(Step);
        }
    }

    /// <summary>
    /// The click's frame, then the frame a level it asks for loads in.
    /// </summary>
    public static void Click(string text)
    {
        Assert.True(Player.Click(text), text + " is not drawn");
        Player.Frame(Step);
        Player.Frame(Step);
    }

    /// <summary>
    /// Taps the object and waits out HIDE_DELAY.
    /// </summary>
    public static void Tap(GameObject target)
    {
        Player.Tap(target.transform.position);
        Run(0.2f);
    }

    public static void TapSet(string hero)
    {
        foreach (GameObject card in Down(hero))
        {
            Tap(card);
        }
    }

    public static GameObject[] Down(string hero)
    {
        return GameObject.FindGameObjectsWithTag(SkillControl.DOWN_CARD).Where(card => card.GetComponent<SpriteRenderer>().sprite.name.StartsWith(hero)).ToArray();
    }

    public static int Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    public static GameData Data
    {
        get { return GameObject.Find("GameManager").GetComponent<GameData>(); }
    }

    /// <summary>
    /// The clip last given to GameManager's source, the kill-streak sound.
    /// </summary>
    public static string Sound
    {
        get { return GameObject.Find("GameManager").audio.clip.name; }
    }

    /// <summary>
    /// What the action writes on standard output, where the leaderboard is shown.
    /// </summary>
    public static string Printed(Action action)
    {
        TextWriter standardOutput = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(standardOutput);
        }
        return printed.ToString();
    }
}
