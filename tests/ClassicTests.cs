/*
 * Exercises the Classic scenes end to end through Game's frame-stepping helpers, from the opening
 * menu and sign-in through play, the win screen and its buttons. Game.Start clears PlayerPrefs and
 * reloads the level, and every Fact or Theory calls Start or WinClassic before acting, so each
 * begins from a fresh menu. The assertions pin the card tag counts, the streak sounds, the high
 * score kept in PlayerPrefs and the state that Restart clears.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class ClassicTests
{
    /// <summary>
    /// The two buttons drawn on the menu, in order; several tests use this to check that they are
    /// back on the menu.
    /// </summary>
    static readonly string[] Menu = { "[Classic Mode]", "[Insane Mode]" };

    #region Modes and screens
    [Fact]
    public void StartOpensTheMenuWithMusicAndSignsIn()
    {
        Start("Classic1");
        Assert.Equal(Menu, Player.Drawn);
        Assert.True(GameObject.Find("BGMusic").audio.isPlaying);
        Assert.True(Data.authenticated);
    }

    [Fact]
    public void ClassicHidesEachHerosFourCardsWithStreakSoundsUntilTheWin()
    {
        Start("Classic1");
        StartClassic();
        // Two heroes with four cards each give eight face-down cards once the shuffle has settled.
        Assert.Equal(8, Tagged(SkillControl.DOWN_CARD));
        GameObject[] axes = Down("Axe");
        Tap(axes[0]);
        Tap(axes[1]);
        Tap(axes[2]);
        Assert.Equal(3, Tagged(SkillControl.UP_CARD));
        Tap(axes[3]);
        // The fourth matching tap hides all four Axe cards at once rather than leaving them face
        // up.
        Assert.Equal(4, Tagged(SkillControl.HIDE_CARD));
        Assert.Equal("firstbloodSound", Sound);
        TapSet("Lina");
        Assert.Equal("doubleKillSound", Sound);
        Assert.Contains("[Replay]", Player.Drawn);
    }

    [Fact]
    public void WinScreenShowsTheScoresThenReplaysOrGoesToTheMenu()
    {
        // Win backdates the start by 100 seconds, so 100 s shows as 1M 40s; with PlayerPrefs
        // cleared, that total is also the high score.
        WinClassic();
        Assert.Contains("YOUR SCORE : 1M 40s", Player.Drawn);
        Assert.Contains("HIGH SCORE : 1M 40s", Player.Drawn);
        Click(GameOption.BUTTON_REPLAY);
        // Right after Replay, the eight cards exist again and the run's result is back to zero,
        // but they are not yet face down.
        Assert.Equal(8, Tagged("Card"));
        Assert.Equal(0, Data.result);
        // The cards count as down only after the init delay has passed.
        Run(GameOption.INIT_DELAY + 1);
        Assert.Equal(8, Tagged(SkillControl.DOWN_CARD));
        Click(GameOption.BUTTON_MAIN);
        Assert.Equal(Menu, Player.Drawn);
    }

    [Fact]
    public void YourRankReportsTheScoreAndShowsTheLeaderboard()
    {
        WinClassic();
        // The leaderboard is written to standard output, so the Rank click is wrapped to capture
        // that text; the 100-second run appears in it as 100.
        string shown = Printed(() => Click(GameOption.BUTTON_RANK));
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID:", shown);
        Assert.Contains("  100", shown);
    }

    [Fact]
    public void InsaneModeOpensAndMainMenuReturns()
    {
        Start("Classic1");
        Click(GameOption.BUTTON_INSANE);
        Assert.Equal("Insane", Application.loadedLevelName);
        Assert.Equal(new[] { "[Main Menu]" }, Player.Drawn);
        Click(GameOption.BUTTON_MAIN);
        Assert.Equal("Classic1", Application.loadedLevelName);
        Assert.Equal(Menu, Player.Drawn);
    }

    /// <summary>
    /// 1 s is in the init, 3.3 s in the shuffle's delay, 6 s in play.
    /// </summary>
    [Theory]
    [InlineData(1f)]
    [InlineData(3.3f)]
    [InlineData(6f)]
    public void MainMenuReturnsToTheMenuFromEachClassicState(float seconds)
    {
        Start("Classic1");
        Click(GameOption.BUTTON_CLASSIC);
        // Stopping 0.1 s short puts the Main Menu click inside the state being tested, not at its
        // edge.
        Run(seconds - 0.1f);
        Click(GameOption.BUTTON_MAIN);
        Run(GameOption.INIT_DELAY + 1);
        Assert.Equal(Menu, Player.Drawn);
        // Even after leaving mid-run, the level comes back with all eight cards.
        Assert.Equal(8, Tagged("Card"));
    }
    #endregion

    #region Rules
    [Fact]
    public void AnotherHerosCardTurnsTheUpCardsDownAfterTheDelayAndResetsTheStreak()
    {
        Start("Classic1");
        // At difficulty 1 two matching cards finish a set, so the firstblood sound plays on the
        // second Axe tap.
        Data.difficult = 1;
        StartClassic();
        Tap(Down("Axe")[0]);
        Tap(Down("Axe")[0]);
        Assert.Equal("firstbloodSound", Sound);
        Tap(Down("Axe")[0]);
        Tap(Down("Lina")[0]);
        Assert.Equal(2, Tagged(SkillControl.UP_CARD));
        // A wrong pair stays face up for WRONG_CHOSEN_DELAY and is then turned back down.
        Run(GameOption.WRONG_CHOSEN_DELAY);
        Assert.Equal(0, Tagged(SkillControl.UP_CARD));
        Tap(Down("Lina")[0]);
        Tap(Down("Lina")[0]);
        // After the miss, the next completed set plays coinsSound instead of continuing the
        // streak.
        Assert.Equal("coinsSound", Sound);
    }

    [Fact]
    public void StreakSoundsGoInOrderAndComeBackRound()
    {
        Start("Classic1");
        // At difficulty 0 each tap plays a streak sound, so the eight cards give eight sounds:
        // five climb to rampage, the sixth is coins, and the streak then resumes at doubleKill.
        Data.difficult = 0;
        StartClassic();
        List<string> sounds = new List<string>();
        foreach (GameObject card in GameObject.FindGameObjectsWithTag(SkillControl.DOWN_CARD))
        {
            Tap(card);
            sounds.Add(Sound);
        }
        Assert.Equal(new[] { "firstbloodSound", "doubleKillSound", "tripleKillSound", "ultraKillSound", "rampageSound", "coinsSound", "doubleKillSound", "tripleKillSound" }, sounds);
    }

    /// <summary>
    /// None stored and a higher one are replaced by the run's total; a lower one stays.
    /// </summary>
    [Theory]
    [InlineData(0f, false)]
    [InlineData(1000f, false)]
    [InlineData(50f, true)]
    public void HighScoreKeepsTheLowerTotal(float stored, bool kept)
    {
        // Start clears PlayerPrefs, so the stored value is set after it.
        Start("Classic1");
        PlayerPrefs.SetFloat("HighScore", stored);
        StartClassic();
        Win();
        // About 100 s replaces 0 (nothing stored) and 1000, while 50 is lower and stays.
        Assert.Equal(kept ? stored : (float)Data.result, PlayerPrefs.GetFloat("HighScore"));
    }

    [Fact]
    public void BelowTheLastLevelAWinAdvancesTheLevel()
    {
        // CLASSIC_MAX_LV is static and shared by every test; the finally block puts back 1 so the
        // tests after this one see the single-level game.
        GameOption.CLASSIC_MAX_LV = 2;
        try
        {
            WinClassic();
            Assert.Equal(2, Data.currentLevel);
            Assert.DoesNotContain("[Replay]", Player.Drawn);
        }
        finally
        {
            GameOption.CLASSIC_MAX_LV = 1;
        }
    }

    [Fact]
    public void WithoutSignInTheWinScreenHasNoRank()
    {
        // When sign-in is refused the rank button is left out, while Replay is still drawn.
        WinClassic(signIn: false);
        Assert.Contains("[Replay]", Player.Drawn);
        Assert.DoesNotContain("[Your Rank]", Player.Drawn);
    }

    [Fact]
    public void RestartKeepsTheLevelAndDifficultyAndClearsTheRun()
    {
        Start("Classic1");
        GameData data = Data;
        data.currentLevel = 2;
        data.difficult = 1;
        data.multiKill = 3;
        data.firstBlood = false;
        data.chosenHero = "Axe";
        data.result = 40;
        // Adding a card makes sure Restart really empties upCards.
        data.upCards.Add(GameObject.Find("Card"));
        data.Restart();
        Assert.Equal(2, data.currentLevel);
        Assert.Equal(1, data.difficult);
        Assert.Equal(0, data.multiKill);
        Assert.True(data.firstBlood);
        Assert.Equal(string.Empty, data.chosenHero);
        Assert.Equal(0, data.result);
        Assert.Empty(data.upCards);
    }
    #endregion
}
