using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What the level screen does, played on the example's Game scene as the engine stand-in runs it.
/// GameManager's statics and the stand-ins' state are shared, so these run one at a time, in one class.
/// </summary>
public class GameManagerTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Stores the level as the level list does, then builds the scene, online, and runs its first
    /// frame; the output that follows is kept. Without a Unity game id, no Unity interstitial is ready.
    /// </summary>
    GameManager Open(int level, int maxLevel, string unityGameId = "game-id")
    {
        // Redirected before Build, so the scene's load line lands here and is cleared below with
        // the rest.
        Console.SetOut(output);
        // Reachability is a static, and one test sets it to NotReachable, so it is reset for every
        // test.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        PlayerPrefs.SetInt(Constants.LEVEL_ID, level);
        PlayerPrefs.SetInt(Constants.MAX_LEVEL, maxLevel);

        GameManager game = GameScene.Build();
        // This runs after Build but before the first frame, because MyAds.Start reads the id
        // there. An empty id leaves Advertisement.IsReady false.
        MyAds.instance.unityGameId = unityGameId;
        SceneManager.RunFrame();
        // Drops the scene-load and start-up output, so asserts see only what the test itself
        // causes.
        output.GetStringBuilder().Clear();
        return game;
    }

    /// <summary>Runs frames until no coroutine waits, within a bound.</summary>
    static void RunWaitingFrames()
    {
        Stopwatch watch = Stopwatch.StartNew();
        // RunFrame returns true while coroutines remain. The ten-second limit keeps a coroutine
        // that never finishes from hanging the run.
        while (SceneManager.RunFrame() && watch.Elapsed.TotalSeconds < 10)
        {
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void OpeningALevelShowsOnlyThatLevelReadyToPlay()
    {
        GameManager game = Open(3, 4);

        // 26 is the level count that GameScene builds.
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

    [Fact]
    public void FindingADifferenceShowsItOnBothPicturesAndFillsTheNextSlotOnce()
    {
        GameManager game = Open(2, 3);
        // The hint is shown first so the test can check that finding the difference hides it.
        game.hints_2[4].SetActive(true);

        GameScene.Tap(game, 4);
        // After the first tap the collider is disabled, so GameScene.Tap ignores this one. That is
        // why only one slot fills and one sound plays.
        GameScene.Tap(game, 4);

        Assert.All(new[] { game.bottom_differences_Lvl_2[4], game.top_differences_Lvl_2[4] }, difference =>
        {
            Assert.True(difference.GetComponent<Image>().enabled);
            Assert.True(difference.GetComponent<Animator>().enabled);
            Assert.False(difference.GetComponent<BoxCollider2D>().enabled);
        });
        Assert.False(game.hints_2[4].activeSelf);
        Assert.True(game.record[4]);
        Assert.Equal(new[] { true, false }, game.found_2.Take(2).Select(slot => slot.activeSelf));
        Assert.False(game.remaining_2[0].activeSelf);
        Assert.Equal("[sound] Positive", output.ToString().Trim());
    }

    /// <summary>
    /// Level 5 with MAX_LEVEL 6 is the newest level, so 6 becomes 7. Level 2 with MAX_LEVEL 6 is an
    /// older level, so 6 stays.
    /// </summary>
    [Theory]
    [InlineData(5, 6, 7)]
    [InlineData(2, 6, 6)]
    public void FindingTheTenthDifferenceEndsTheLevelAndOpensTheNextOnlyAfterTheNewest(int level, int maxLevel, int expectedMaxLevel)
    {
        GameManager game = Open(level, maxLevel);

        for (int i = 9; i >= 0; i--)
        {
            GameScene.Tap(game, i);
        }

        Assert.False(game.touch.activeSelf);
        Assert.Equal(expectedMaxLevel, PlayerPrefs.GetInt(Constants.MAX_LEVEL));
        // The loading canvas is still off right after the tenth tap; the test expects it on only
        // after the waiting coroutines run.
        Assert.False(game.loadingCanvas.activeSelf);

        RunWaitingFrames();

        Assert.True(game.loadingCanvas.activeSelf);
        Assert.Contains("[ad] Unity interstitial shown", output.ToString());
        Assert.Equal(Constants.LEVEL_SELECTION, SceneManager.loadedScene);
    }

    [Fact]
    public void AHintAfterAnAdShowsTheLowestDifferenceNeitherFoundNorHintedAndNoneOffline()
    {
        GameManager game = Open(0, 1);
        GameScene.Tap(game, 0);

        game.Hint();
        game.Hint();

        Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 10).Where(i => game.hints_0[i].activeSelf));
        // Splitting on the ad line gives one more part than the number of times it appears, so two
        // ads give three parts.
        Assert.Equal(2, output.ToString().Split("[ad] Unity interstitial shown").Length - 1);

        Application.internetReachability = NetworkReachability.NotReachable;
        output.GetStringBuilder().Clear();
        game.Hint();

        Assert.Equal("[sound] Button", output.ToString().Trim());
        Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 10).Where(i => game.hints_0[i].activeSelf));
    }

    [Fact]
    public void TheBarAnimatesOnceThenStops()
    {
        GameManager game = Open(1, 2);

        game.ChangeBarState();

        Assert.True(game.bar[1].GetComponent<Animator>().enabled);
        RunWaitingFrames();
        Assert.False(game.bar[1].GetComponent<Animator>().enabled);
    }

    [Fact]
    public void GoingBackLoadsTheLevelListWithAnAdMobAdWhenNoUnityAdIsReady()
    {
        // An empty Unity id leaves no Unity ad ready, while the AdMob id from Build loads, so Back
        // should take the AdMob path.
        GameManager game = Open(4, 5, unityGameId: "");

        game.Back();
        RunWaitingFrames();

        Assert.Equal(Constants.LEVEL_SELECTION, SceneManager.loadedScene);
        Assert.Equal(5, PlayerPrefs.GetInt(Constants.MAX_LEVEL));
        Assert.Equal(new[] { "[sound] Button", "[ad] AdMob interstitial shown", "[scene] LevelSelection loaded" },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void SearchRecordGivesTheLowestFreeIndexAndMarksItOrZeroWhenNoneIsFree()
    {
        GameManager game = Open(0, 1);
        game.record[0] = true;
        game.record[2] = true;

        // With 0 and 2 marked, the first call returns 1 and marks it. The second call skips 2 and
        // returns 3.
        Assert.Equal(new[] { 1, 3 }, new[] { game.SearchRecord(), game.SearchRecord() });
        Assert.True(game.record[3]);

        for (int i = 4; i < 10; i++)
        {
            game.record[i] = true;
        }
        // Once all ten are marked, the call returns 0 and leaves the record unchanged.
        Assert.Equal(0, game.SearchRecord());
        Assert.All(game.record, Assert.True);
    }
}
