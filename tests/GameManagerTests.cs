using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level screen's jobs, played on the example's Game scene as the engine stand-in runs it.
/// </summary>
public class GameManagerTests
{
    /// <summary>Stores the level as the level list does, then builds the scene and runs its first frame.</summary>
    static GameManager Open(int level, int maxLevel)
    {
        PlayerPrefs.SetInt(Constants.LEVEL_ID, level);
        PlayerPrefs.SetInt(Constants.MAX_LEVEL, maxLevel);
        GameManager game = GameScene.Build();
        SceneManager.RunFrame();
        return game;
    }

    [Fact]
    public void OpeningALevelShowsOnlyThatLevelReadyToPlay()
    {
        GameManager game = Open(3, 4);

        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 26).Where(l => game.Levels[l].activeSelf));
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 26).Where(l => game.bar[l].activeSelf));
        Assert.All(game.bottom_differences_Lvl_3.Concat(game.top_differences_Lvl_3), difference =>
        {
            Assert.False(difference.GetComponent<Image>().enabled);
            Assert.True(difference.GetComponent<BoxCollider2D>().enabled);
        });
        Assert.All(game.remaining_3, slot => Assert.True(slot.activeSelf));
        Assert.All(game.found_3.Concat(game.hints_3), o => Assert.False(o.activeSelf));
        Assert.True(game.touch.activeSelf);
        Assert.Equal(-1, GameManager.differCount);
    }
}
