// Drives the game through the example's scenes and commands, one test a job, then the branches
// the jobs rest on. The scripts keep static state, so the tests run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for every test, so each one starts from a fresh boot of scene 0 and
/// an empty output buffer.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects every console line, the stubs' ad calls and the scripts' prints included, for Lines
    /// and Count.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        System.Console.SetOut(output);
        Program.Start();
    }

    /// <summary>
    /// All stops at the first command that returns false, after the game quits, so the commands
    /// after it never run.
    /// </summary>
    bool Play(params string[] commands)
    {
        return commands.All(Program.Command);
    }

    void Level(int level)
    {
        // "wait 12" is 120 frames, past the move to scene 1 by 11.5 seconds; GoNext's frame loads
        // the level and "wait 0.1" gives its scripts a first Start and Update.
        Play("wait 12", "click GoNext " + level, "wait 0.1");
    }

    string[] Lines()
    {
        // TrimEnd drops the carriage return left by Windows line endings.
        return output.ToString().Split('\n').Select(l => l.TrimEnd()).ToArray();
    }

    int Count(string line)
    {
        return Lines().Count(l => l == line);
    }

    static bool Shown(string name)
    {
        // Find only sees active objects, so hidden and destroyed ones count as not shown.
        return GameObject.Find(name) != null;
    }

    static gamecontroller Game()
    {
        return Object.FindObjectOfType<gamecontroller>();
    }

    static IEnumerable<int> Expand(string ranges)
    {
        // b[^1] is the last bound, so "5" gives just 5 and "14-30" gives Range(14, 17), 14 through
        // 30.
        return ranges.Split(' ').Select(r => r.Split('-').Select(int.Parse).ToArray())
            .SelectMany(b => Enumerable.Range(b[0], b[^1] - b[0] + 1));
    }

    [Fact]
    public void LoadingBarFillsOverElevenSecondsWithTheInterstitialAtTheEighthThenTheMenuLoads()
    {
        Image bar = Object.FindObjectOfType<LevelLoader>().LoadingBar;
        // 55 frames of 0.1 seconds; the later waits bring the total to 8.5, 10.5 and 11.5 seconds.
        Play("wait 5.5");
        Assert.Equal(0.5f, bar.fillAmount);
        Assert.Equal(0, Count("AdMob interstitial: Show"));
        Play("wait 3");
        Assert.Equal(1, Count("AdMob interstitial: Show"));
        Play("wait 2");
        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(0, Application.loadedLevel);
        Play("wait 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Count("hello"));
    }

    [Fact]
    public void GoNextStoresTheLevelClearsGameEndAndLoadsTheLevelScene()
    {
        Play("wait 12");
        PlayerPrefs.SetInt("GameEnd", 4);
        // No wait follows: the load requested by GoNext already ran at the end of the click's
        // frame.
        Play("click GoNext 3");
        Assert.Equal(3, PlayerPrefs.GetInt("game_level"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameEnd"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData(1, "target0", "0-14")]
    [InlineData(2, "target1", "0-3 5 7 14-30")]
    [InlineData(3, "target2", "10 12-40")]
    [InlineData(4, "target3", "0 5 7 12 15-18 20-28 30 37 38 40-55")]
    [InlineData(5, "target4", "0 5 15 16 21 23-28 37 38 41 42 47 51 52 56-71")]
    [InlineData(6, "target0 target1 target2 target3 target4", "0-71")]
    public void EachLevelShowsOnlyItsTargetAndEnemies(int level, string targets, string enemies)
    {
        Level(level);
        // Expects exactly one output line that is just the level number.
        Assert.Equal(1, Count(level.ToString()));
        Assert.Equal(targets, string.Join(" ", Object.FindObjectsOfType<OnCubeTrigger>().Select(t => t.gameObject.name)));
        // FindGameObjectsWithTag keeps creation order, so enemy0 to enemy71 come in rising order;
        // Substring(5) strips "enemy".
        Assert.Equal(Expand(enemies), GameObject.FindGameObjectsWithTag("Flesh").Select(e => int.Parse(e.name.Substring(5))));
    }

    [Fact]
    public void EscapeLeavesTheLevelForTheLevelManager()
    {
        Level(1);
        Play("key Escape");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OnlyThePlayersTouchLowersTheMissionsAndRemovesTheCube()
    {
        Level(1);
        // A collider on an object other than the player, sent straight to the target with no
        // frame.
        GameObject.Find("target0").SendMessage("OnTriggerEnter", new GameObject("rock").AddComponent<Collider>());
        Assert.Equal(1, gamecontroller.mission);
        Assert.True(Shown("target0"));
        Play("touch target0");
        Assert.Equal(0, gamecontroller.mission);
        Assert.False(Shown("target0"));
    }

    [Fact]
    public void EnemiesCountIsZeroOnceNoActiveFleshRemains()
    {
        Level(1);
        // Level 1 shows enemies 0 to 14; killing 14 leaves one active, and the next kill leaves
        // none.
        Play("kill 14");
        Assert.Equal(72, gamecontroller.enemies);
        Play("kill 1");
        Assert.Equal(0, gamecontroller.enemies);
    }

    [Fact]
    public void TimerRunsOnlyAfterThePickupAndWhileNotPaused()
    {
        Level(1);
        // Before the pickup, three seconds leave the timer at 60; after it, 30 frames take it to
        // 57.
        Play("wait 3");
        Assert.Equal("60", Game().timertext.text);
        Play("click pickupweapon", "wait 3");
        Assert.Equal("57", Game().timertext.text);
        Play("click pauseme", "wait 3");
        Assert.Equal("57", Game().timertext.text);
    }

    [Fact]
    public void TimeRunningOutLosesTheRoundWithOneInterstitial()
    {
        Level(1);
        Play("click pickupweapon", "wait 62");
        Assert.Equal("0", Game().timertext.text);
        Assert.True(Shown("loosepanel"));
        Assert.False(Shown("Player"));
        Assert.Equal(0, Time.timeScale);
        // Two shows: the one from the loading scene at about eight seconds and the one for the
        // loss.
        Assert.Equal(2, Count("AdMob interstitial: Show"));
    }

    [Fact]
    public void WinningOpensTheWonPanelWithOneHeyzapAdAndOneLevelUnlocked()
    {
        Level(1);
        // kill 15 removes all of level 1's enemies before the last target is touched.
        Play("click pickupweapon", "kill 15", "touch target0", "wait 3");
        Assert.Contains("i won", Lines());
        Assert.True(Shown("wonpanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Heyzap: show"));
        Assert.Equal(1, PlayerPrefs.GetInt("levellock"));
    }

    [Fact]
    public void ALossInTheSameFrameAsTheWinKeepsTheWinAway()
    {
        Level(1);
        Play("click pickupweapon", "kill 15");
        // Set between commands, so the timer runs out in the same frame as the touch.
        Game().totaltime = 0;
        Play("touch target0");
        Assert.True(Shown("loosepanel"));
        Assert.False(Shown("wonpanel"));
        Assert.Equal(0, Count("Heyzap: show"));
        Assert.Equal(0, PlayerPrefs.GetInt("levellock"));
    }

    [Fact]
    public void PickingUpAddingAndShoppingForTheWeapon()
    {
        Level(1);
        RdarSystem radar = Object.FindObjectOfType<RdarSystem>();
        Assert.False(radar.enabled);
        Play("click pickupweapon");
        Assert.True(radar.enabled);
        Assert.False(gamecontroller.stopgame);
        Assert.False(Shown("pickupwepon"));
        Play("click addweapon");
        Assert.True(Object.FindObjectOfType<WeaponBehavior>().haveWeapon);
        Assert.False(Shown("picker"));
        Assert.False(Shown("weponlist"));
        Play("click hitweaponshop");
        Assert.True(Shown("eneniesobjects"));
        Assert.True(Shown("playerobjectives"));
    }

    [Fact]
    public void ScenesAboveIndexEightStartWithoutThePickup()
    {
        Level(1);
        // Seven clicks, each ending in a frame that loads the next index, step from scene 2 to 9,
        // the last in the build list.
        Play(Enumerable.Repeat("click loadnext", 7).Append("wait 0.1").ToArray());
        Assert.Equal(9, Application.loadedLevel);
        Assert.False(gamecontroller.stopgame);
        Assert.False(Shown("pickupwepon"));
        Assert.True(Object.FindObjectOfType<RdarSystem>().enabled);
    }

    [Fact]
    public void PauseStopsTimeWithAUnityAdAndResumeUndoesIt()
    {
        Level(1);
        Play("click pickupweapon", "click pauseme");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Unity Ads: Show"));
        Assert.True(Shown("pausepanel"));
        Assert.False(Shown("Player"));
        Play("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pausepanel"));
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void RestartHomeAndNextLevelLoadTheirScenes()
    {
        Level(1);
        Play("touch target0", "click restart", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, gamecontroller.mission);
        // Called directly, with no frame, so the panel shows before the load runs in the next
        // frame.
        Game().loadnext();
        Assert.True(Shown("Loadernextlevl"));
        Play("wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Play("click home");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LovemeAndHatemeSetAndClearDonottouch()
    {
        Level(1);
        Play("click loveme");
        Assert.True(gamecontroller.donottouch);
        Play("click hateme");
        Assert.False(gamecontroller.donottouch);
    }

    [Fact]
    public void BannerShowsAtStartAndShowAdsHidesAndShowsIt()
    {
        // One frame, so the scene 0 scripts get their Start.
        Play("wait 0.1");
        Assert.Equal(1, Count("AdMob banner: Show"));
        Play("click HideBanner");
        Assert.Equal(1, Count("AdMob banner: Hide"));
        Play("click ShowBanner");
        Assert.Equal(2, Count("AdMob banner: Show"));
    }

    [Fact]
    public void OneInterstitialHolderIsKeptAndAsksForANewAdAfterACloseAndAFailure()
    {
        // Read right after boot, before any frame has run.
        InterstitialAdShow holder = InterstitialAdShow.Instance;
        Play("wait 12");
        Assert.Equal(2, Count("AdMob interstitial: LoadAd"));
        // Loading scene 0 again builds a second Ads object; Single checks that only one holder
        // stays active.
        Application.LoadLevel(0);
        Play("wait 0.1");
        Assert.Same(holder, Assert.Single(Object.FindObjectsOfType<InterstitialAdShow>()));
        int asked = Count("AdMob interstitial: LoadAd");
        // The failure handler is called directly with a null sender.
        holder.HandleInterstitialFailedToLoad(null, new AdFailedToLoadEventArgs { Message = "no fill" });
        Assert.Equal(asked + 1, Count("AdMob interstitial: LoadAd"));
    }

    [Fact]
    public void ShowAdsKeepsTheScreenAwakeStartsEachNetworkAndShowsEachOnCall()
    {
        Play("wait 0.1");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        foreach (string call in new[] { "Unity Ads: Initialize", "Heyzap: start", "Heyzap: fetch", "StartApp: init", "StartApp: loadAd" })
            Assert.Equal(1, Count(call));
        // Static calls, so no frame runs between them and the click below.
        ShowAds.ShowUnityadd();
        ShowAds.ShowHeyzapp();
        ShowAds.ShowStartApp();
        Play("click fetch");
        foreach (string call in new[] { "Unity Ads: Show", "Heyzap: show", "StartApp: showAd" })
            Assert.Equal(1, Count(call));
        Assert.Equal(2, Count("StartApp: loadAd"));
        Assert.Equal(2, Count("Heyzap: fetch"));
    }

    [Fact]
    public void ShowAdsRestartQuitsTheGame()
    {
        Assert.False(Play("click Restart", "show"));
        // show never ran, because Play stopped after Restart quit the game.
        Assert.DoesNotContain("scene 0 Loading", Lines());
    }

    [Fact]
    public void BlinkingImageFlipsItsAlphaEveryHalfSecond()
    {
        Image image = Object.FindObjectOfType<BlinkingImage>().GetComponent<Image>();
        // Alpha is read after frames ending at 0.1, 0.5, 0.6 and 1.1 seconds: 0 from the first
        // frame, 1 at the sixth and 0 again at the eleventh, five frames apart.
        Play("wait 0.1");
        Assert.Equal(0, image.color.a);
        Play("wait 0.4");
        Assert.Equal(0, image.color.a);
        Play("wait 0.1");
        Assert.Equal(1, image.color.a);
        Play("wait 0.5");
        Assert.Equal(0, image.color.a);
    }
}
