/*
 * Checks that the objects which persist across scenes stay single after level changes and
 * restarts. Each test starts Classic1, moves between levels or restarts, then counts objects by
 * name and tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class SceneTests
{
    [Fact]
    public void SceneChangesKeepOneManagerAndOneOfEachMusic()
    {
        Start("Classic1");
        GameObject manager = GameObject.Find("GameManager");
        Click(GameOption.BUTTON_CLASSIC);
        Click(GameOption.BUTTON_MAIN);
        Click(GameOption.BUTTON_INSANE);
        Click(GameOption.BUTTON_MAIN);
        // After four level loads the same GameManager instance is still there; the Single checks
        // below show no copy was added.
        Assert.Same(manager, GameObject.Find("GameManager"));
        string[] untagged = GameObject.FindGameObjectsWithTag("Untagged").Select(o => o.name).ToArray();
        Assert.Single(untagged, "GameManager");
        Assert.Single(untagged, "UIMusic");
        Assert.Single(GameObject.FindGameObjectsWithTag("BGMusic"));
    }

    [Fact]
    public void StateManagerRestartComesBackOnTheMenuWithAFreshManager()
    {
        Start("Classic1");
        Click(GameOption.BUTTON_CLASSIC);
        GameObject manager = GameObject.Find("GameManager");
        manager.GetComponent<StateManager>().Restart();
        Run(0.1f);
        // The old manager compares equal to null once destroyed, and Data then finds a new one
        // with an empty gameType.
        Assert.True(manager == null);
        Assert.Equal(string.Empty, Data.gameType);
        Assert.Equal(new[] { "[Classic Mode]", "[Insane Mode]" }, Player.Drawn);
    }

    [Fact]
    public void ShuffleGoesBackToInitWhenACollectedCardIsGone()
    {
        Start("Classic1");
        Click(GameOption.BUTTON_CLASSIC);
        // Waiting until all eight cards are up places the reload inside the shuffle, after the
        // cards were collected.
        while (Tagged(SkillControl.UP_CARD) < 8)
        {
            Run(0.05f);
        }
        Application.LoadLevel("Classic1");
        Run(GameOption.INIT_DELAY + 1);
        Assert.Equal(8, Tagged(SkillControl.DOWN_CARD));
    }
}
