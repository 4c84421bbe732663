/*
 * Plays the Round scene through Game's helpers. Play waits one second, taps PlayButton, then waits
 * three seconds for the shuffle. The tests check the result shown on the HUD, how a second
 * PlayButton tap resets the cards, and the rank button's sign-in outcome.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class RoundTests
{
    static void Play()
    {
        Run(1);
        Tap(GameObject.Find("PlayButton"));
        Run(3);
    }

    [Fact]
    public void PlayButtonShufflesAndTheHudShowsTheSecondsOnceAllAreHidden()
    {
        Start("Round");
        Play();
        Assert.Equal(8, Tagged(SkillControl.DOWN_CARD));
        TapSet("Axe");
        Assert.Equal(4, Tagged(SkillControl.HIDE_CARD));
        // While any card is still unhidden the HUD shows a result of 0.
        Assert.Contains("Result :0", Player.Drawn);
        TapSet("Lina");
        double result = GameObject.Find("HUDManager").GetComponent<HUDControl>().Result;
        Assert.True(result > 0);
        // Once all eight are hidden the HUD's Result is above zero, and that same value is drawn.
        Assert.Contains("Result :" + result, Player.Drawn);
    }

    [Fact]
    public void PlayButtonDuringPlayPutsTheCardsBackFaceUpWhereTheyBegan()
    {
        Start("Round");
        Dictionary<GameObject, Vector3> begun = new Dictionary<GameObject, Vector3>();
        // Positions are recorded before Play, so the comparison is with the cards' starting
        // places.
        foreach (GameObject card in Levels.Shown())
        {
            begun[card] = card.transform.position;
        }
        Play();
        Tap(Down("Axe")[0]);
        Tap(GameObject.Find("PlayButton"));
        Run(1);
        foreach (KeyValuePair<GameObject, Vector3> card in begun)
        {
            Assert.True(card.Key.transform.position == card.Value);
            // A y of 0 and a w of 1 mean the card is not turned about any axis, so it lies face
            // up.
            Assert.Equal(0, card.Key.transform.rotation.y);
            Assert.Equal(1, card.Key.transform.rotation.w);
            Assert.Equal(SkillControl.UP_CARD, card.Key.tag);
        }
    }

    [Fact]
    public void GPsRankSignsInAndShowsTheDefaultLeaderboard()
    {
        Start("Round");
        // With sign-in allowed, clicking Rank prints the default placeholder leaderboard.
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER:", Printed(() => Click(GameOption.BUTTON_RANK)));
    }

    [Fact]
    public void AFailedSignInShowsGPsMessage()
    {
        // Refusing sign-in here makes the rank click fail and draw the sign-in failure message.
        Start("Round", signIn: false);
        Click(GameOption.BUTTON_RANK);
        Assert.Contains("Failed to sign in with Google Play Games.", Player.Drawn);
    }
}
