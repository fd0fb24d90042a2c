using System;
using System.IO;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using Xunit;

// The stand-ins hold static state (PlayerPrefs, Time, AudioListener, the ad networks).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GamePointTests
{
    /// <summary>
    /// Receives everything written to the console during one test; xUnit makes a new class instance
    /// per test, so each test gets an empty log.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GamePointTests()
    {
        // Each test starts with no ad loaded, time running and the console captured.
        HZInterstitialAd.show();
        // A show call logs only when an ad is loaded and then unloads it, so these calls clear ads
        // left by the previous test; they run before Console.SetOut, so any such line stays out of
        // this test's log.
        Admob.Instance().showInterstitial();
        AppLovin.ShowInterstitial();
        // RewardRestartsTheAttempt sets the scale to 0, which would stop game time in every later
        // test.
        Time.timeScale = 1;
        Console.SetOut(log);
    }

    static int LevelNumber => PlayerPrefs.GetInt("LevelNumber");

    /// <summary>
    /// Reads a public GameObject field by name; a name that is not a public field makes GetField
    /// return null and the cast call throw.
    /// </summary>
    static GameObject Field(GamePoint game, string name) => (GameObject)typeof(GamePoint).GetField(name).GetValue(game);

    [Theory]
    [InlineData(4, "04:59", true)]
    [InlineData(5, "07:59", false)]
    [InlineData(3, "04:59", false)]
    public void LevelStartSetsCountdownAndRockFromSavedLevel(int level, string shown, bool rock)
    {
        var scene = new LevelScene(level);
        scene.Wait(1);
        // After one second, a five-minute count reads 04:59 and an eight-minute count reads 07:59.
        Assert.Equal(shown, scene.game.timing.text);
        Assert.Equal(rock, scene.game.newrock1.activeSelf);
        Assert.False(scene.game.badMoveTxt.activeSelf);
    }

    [Fact]
    public void CountdownRunsWhileTimIsSetAndBlocksWrapPastThree()
    {
        var scene = new LevelScene(1);
        // Values of 3 or less must survive the countdown, while larger values are expected to drop
        // to 0.
        unloadblocks.a = 3;
        // 300 − 65 = 235 seconds left, which shows as 03:55.
        scene.Wait(65);
        Assert.Equal("03:55", scene.game.timing.text);
        Assert.Equal(3, unloadblocks.a);
        unloadblocks.a = 4;
        scene.game.q.tim = false;
        // With tim cleared, ten more seconds must leave the text frozen at 03:55.
        scene.Wait(10);
        Assert.Equal("03:55", scene.game.timing.text);
        Assert.Equal(0, unloadblocks.a);
    }

    [Fact]
    public void StarsGoAsTimeRunsOutThenFailScreen()
    {
        var scene = new LevelScene(7);
        // Play time adds up: 270.5 s here, 285.5 s after the next wait and 300.1 s after the last,
        // and only the last step may bring the fail screen.
        scene.Wait(270.5f);
        Assert.False(scene.game.star3.enabled);
        Assert.True(scene.game.star2.enabled);
        scene.Wait(15);
        Assert.False(scene.game.star2.enabled);
        Assert.False(scene.game.EndCanvas.enabled);
        scene.Wait(14.6f);
        Assert.True(scene.game.EndCanvas.enabled);
        Assert.True(scene.game.imageFailed.activeSelf);
    }

    [Fact]
    public void LevelsAfterTwentyHaveNoTimeOut()
    {
        var scene = new LevelScene(21);
        // A second past level 1's five minutes, this level is still expected to have no fail
        // screen and all three stars.
        scene.Wait(301);
        Assert.False(scene.game.EndCanvas.enabled);
        Assert.True(scene.game.star3.enabled);
    }

    [Fact]
    public void FourthHitFailsTwoSecondsLaterAndGameEndFailsAtOnce()
    {
        var scene = new LevelScene(1);
        for (int hit = 0; hit < 3; hit++)
            scene.Hit("Object");
        // Three hits followed by three seconds of play must not fail the level.
        scene.Wait(3);
        Assert.False(scene.game.EndCanvas.enabled);
        scene.Hit("Object");
        // The fail screen after the fourth hit is expected between 1.9 and 2.1 seconds later.
        scene.Wait(1.9f);
        Assert.False(scene.game.EndCanvas.enabled);
        scene.Wait(0.2f);
        Assert.True(scene.game.EndCanvas.enabled);

        scene = new LevelScene(1);
        // Neither the gameend hit nor the gameend zone waits on a frame, so both must fail at
        // once.
        scene.Hit("gameend");
        Assert.True(scene.game.EndCanvas.enabled);
        scene = new LevelScene(1);
        scene.Enter("gameend");
        Assert.True(scene.game.EndCanvas.enabled);
    }

    [Fact]
    public void FailScreenMutesAndShowsTryButtonAndAnAd()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        AudioListener.volume = 1;
        Admob.Instance().loadInterstitial();
        var game = new LevelScene(1).game;
        // These start on so the test can see EndCan switch them off.
        game.nextBtn.SetActive(true);
        game.imageComplete.SetActive(true);
        game.EndCan();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(game.EndCanvas.enabled);
        Assert.True(game.tryBtn.activeSelf);
        Assert.False(game.nextBtn.activeSelf);
        Assert.True(game.imageFailed.activeSelf);
        Assert.False(game.imageComplete.activeSelf);
        // Only AdMob has an ad loaded here, so it is the one expected to show.
        Assert.Contains("AdMob: interstitial shown", log.ToString());
    }

    [Fact]
    public void OnlyTheFirstReadyNetworkShowsAndOnlyOnce()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        HZInterstitialAd.fetch();
        Admob.Instance().loadInterstitial();
        var game = new LevelScene(1).game;
        // The second EndCan finds AdMob still loaded after Heyzap's ad is gone, yet it must show
        // nothing.
        game.EndCan();
        game.EndCan();
        Assert.Contains("Heyzap: interstitial shown", log.ToString());
        Assert.DoesNotContain("AdMob", log.ToString());
    }

    [Fact]
    public void PaidAdsUnlockShowsNoAd()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Admob.Instance().loadInterstitial();
        var game = new LevelScene(1).game;
        game.EndCan();
        game.WinCan();
        // Reset before the asserts so that a failing assert cannot leave ads unlocked for later
        // tests.
        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        Assert.DoesNotContain("interstitial shown", log.ToString());
    }

    [Fact]
    public void WinScreenShowsNextButtonAndAnAdWithoutHeyzap()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        HZInterstitialAd.fetch();
        AppLovin.PreloadInterstitial();
        var game = new LevelScene(1).game;
        game.tryBtn.SetActive(true);
        game.imageFailed.SetActive(true);
        // Heyzap is loaded but must be passed over in favour of AppLovin on the win screen.
        game.WinCan();
        Assert.True(game.EndCanvas.enabled);
        Assert.True(game.nextBtn.activeSelf);
        Assert.False(game.tryBtn.activeSelf);
        Assert.True(game.imageComplete.activeSelf);
        Assert.False(game.imageFailed.activeSelf);
        Assert.Contains("AppLovin: interstitial shown", log.ToString());
        Assert.DoesNotContain("Heyzap", log.ToString());
    }

    [Theory]
    [InlineData(10, 3)]
    [InlineData(280, 2)]
    [InlineData(290, 1)]
    public void ScoringSavesStarsFromTimeLeftAndOpensNextLevel(float played, int stars)
    {
        // PlayerPrefs outlives each test, so the star key is cleared before scoring.
        PlayerPrefs.SetInt("L2Star", 0);
        var scene = new LevelScene(2);
        // Ten seconds played gives 3 stars, 280 gives 2 and 290 gives 1.
        scene.Wait(played);
        scene.game.EndCanWin();
        Assert.Equal(stars, PlayerPrefs.GetInt("L2Star"));
        Assert.Equal(3, LevelNumber);
        Assert.True(scene.game.nextBtn.activeSelf);
    }

    [Fact]
    public void LastLevelReturnsToPlayScreenAndKeepsItsNumber()
    {
        var scene = new LevelScene(26);
        scene.game.EndCanWin();
        scene.Wait(1.9f);
        // The log is checked, not Application.loadedLevelName, because that static may still hold
        // a scene loaded by an earlier test.
        Assert.DoesNotContain("PlayScreen1", log.ToString());
        scene.Wait(0.2f);
        Assert.Equal("PlayScreen1", Application.loadedLevelName);
        // The last level loads PlayScreen1 about two seconds later and keeps its number.
        Assert.Equal(26, LevelNumber);
        Assert.False(scene.game.nextBtn.activeSelf);
    }

    [Fact]
    public void ScoringWithNoLivesLeftFailsInstead()
    {
        var scene = new LevelScene(3);
        for (int hit = 0; hit < 4; hit++)
            scene.Hit("Object");
        scene.Wait(2.1f);
        // Closed so the asserts below can see whether EndCanWin opens it again.
        scene.game.EndCanvas.enabled = false; // the fourth hit's fail screen, closed
        // With all four lives spent, scoring must not advance the level and must bring the fail
        // screen two seconds later instead.
        scene.game.EndCanWin();
        Assert.Equal(3, LevelNumber);
        Assert.False(scene.game.nextBtn.activeSelf);
        scene.Wait(1.9f);
        Assert.False(scene.game.EndCanvas.enabled);
        scene.Wait(0.2f);
        Assert.True(scene.game.EndCanvas.enabled);
    }

    [Fact]
    public void EndZoneWarnsOnFastEntryAndScoresOnceAfterStandingStill()
    {
        var scene = new LevelScene(3);
        // Entering at speed 5 must raise the warning text at once, and the text must be gone 2.1
        // seconds later.
        scene.controller.speed = 5;
        scene.Enter("EndBox");
        Assert.True(scene.game.badMoveTxt.activeSelf);
        scene.Wait(2.1f);
        Assert.False(scene.game.badMoveTxt.activeSelf);
        scene.controller.speed = 0;
        // After standing still, scoring is expected between 4.4 and 4.8 more seconds, and only
        // once, as the ten-second wait checks.
        scene.Wait(4.4f);
        Assert.Equal(3, LevelNumber);
        scene.Wait(0.4f);
        Assert.Equal(4, LevelNumber);
        scene.Wait(10);
        Assert.Equal(4, LevelNumber);
    }

    [Fact]
    public void LeavingEndZoneResetsCountAndSlider()
    {
        var scene = new LevelScene(3);
        scene.Enter("EndBox");
        scene.Wait(3);
        scene.game.sli.mainSlider.value = 0.6f;
        // Leaving clears the slider and hides the loading object, so the stay count starts over on
        // re-entry.
        scene.Exit("EndBox");
        Assert.Equal(0f, scene.game.sli.mainSlider.value);
        Assert.False(scene.game.parkingloading.activeSelf);
        scene.Enter("EndBox");
        // Three seconds after re-entry is not enough to score.
        scene.Wait(3);
        Assert.Equal(3, LevelNumber);
    }

    [Fact]
    public void RideZoneShowsButtonAndLevell1SwapsTruckForCrane()
    {
        var scene = new LevelScene(1);
        var game = scene.game;
        scene.Enter("lvl1");
        scene.Wait(5.2f);
        Assert.True(game.ridbtn[0].activeSelf);
        game.sli.mainSlider.value = 0.6f;
        // Leaving the zone hides the button and resets the slider.
        scene.Exit("lvl1");
        Assert.False(game.ridbtn[0].activeSelf);
        Assert.False(game.parkingloading.activeSelf);
        Assert.Equal(0f, game.sli.mainSlider.value);
        scene.Enter("lvl1");
        scene.Wait(4.9f);
        Assert.False(game.ridbtn[0].activeSelf);
        scene.Wait(0.3f);
        // After re-entry the button appears between 4.9 and 5.2 seconds in, so the count restarted
        // on exit.
        Assert.True(game.ridbtn[0].activeSelf);

        // levell1 switches the crane, its camera and cameras[1] on, and the truck, its cameras and
        // UI off.
        game.levell1();
        Assert.All(new[] { game.towerkrn1, game.krncam, game.dummytruck, game.cranecontrol, scene.view.cameras[1] },
            o => Assert.True(o.activeSelf));
        Assert.All(new[] { game.ridbtn[0], game.parkingloading, game.rcccanv, game.rcccam, game.cubelvl1, game.truckcam,
            game.orignaltruck, scene.view.cameras[0] }, o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void Level18BringsRollerThenTractorThenScoresOnce()
    {
        var scene = new LevelScene(18);
        var game = scene.game;
        // Set before entering the zone, so the test can see that reaching the roller stage clears
        // the slider.
        game.sli.mainSlider.value = 0.6f;
        scene.Enter("18lvl1");
        scene.Wait(5.1f);
        Assert.All(new[] { game.roller, game.rollercam, game.lvl18cubes[1], game.dummy18lvl1 }, o => Assert.True(o.activeSelf));
        Assert.All(new[] { game.machine, game.machinecam, game.lvl18cubes[0], game.dvlvl18[1] }, o => Assert.False(o.activeSelf));
        // Each stage places its vehicle at a fixed local position and rotation.
        Assert.Equal(new Vector3(-32.57f, -27.3f, 863.5f), game.roller.transform.localPosition);
        Assert.Equal(new Vector3(0, 283, 0), game.roller.transform.localEulerAngles);
        Assert.Equal(0f, game.sli.mainSlider.value);
        scene.Exit("18lvl1");
        scene.Enter("18lvl2");
        scene.Wait(5.1f);
        Assert.All(new[] { game.tractor, game.tractorcam, game.lvl18cubes[2], game.dummy18lvl2 }, o => Assert.True(o.activeSelf));
        Assert.All(new[] { game.roller, game.rollercam, game.lvl18cubes[1], game.dvlvl18[2] }, o => Assert.False(o.activeSelf));
        Assert.Equal(new Vector3(-31.7f, -27.59f, 866.36f), game.tractor.transform.localPosition);
        Assert.Equal(new Vector3(0, 282.8f, 0), game.tractor.transform.localEulerAngles);
        scene.Exit("18lvl2");
        scene.Enter("18lvl3");
        scene.Wait(6.2f);
        Assert.Equal(19, LevelNumber);
        scene.Wait(10);
        Assert.Equal(19, LevelNumber);
    }

    [Fact]
    public void CraneButtonSwapsCarForCraneDummy()
    {
        var scene = new LevelScene(1);
        var game = scene.game;
        scene.Enter("crane");
        // 0.02 seconds rounds to one frame, enough for one OnTriggerStay message.
        scene.Wait(0.02f);
        Assert.True(game.cranebtn.activeSelf);
        // Hit makes its GameObject outside Engine, so the last object Engine created is the zone
        // made by Enter.
        Assert.False(Engine.objects.Last().activeSelf); // the crane zone
        game.cranebtn123();
        // cranebtn123 deactivates the car, which then receives no more messages.
        Assert.False(scene.car.activeSelf);
        Assert.True(game.crandumm.activeSelf);
        Assert.True(game.cranepanel.activeSelf);
        Assert.False(game.cranebtn.activeSelf);
        Assert.False(game.rccbtnoff.activeSelf);
        Assert.True(game.crane);
    }

    [Fact]
    public void ZonesToggleTheirObjects()
    {
        var scene = new LevelScene(1);
        var game = scene.game;
        scene.Enter("door");
        Assert.True(game.doorbtn.activeSelf);
        scene.Exit("door");
        Assert.False(game.doorbtn.activeSelf);
        foreach (var aim in new[] { "aim", "aim1", "aim2" })
        {
            scene.Enter(aim);
            // The aim zones are expected to switch themselves off on entry.
            Assert.False(Engine.objects.Last().activeSelf); // the marker's zone, just made
        }
        foreach (var (on, off, thing) in new[] { ("water", "wateroff", game.water), ("paint", "paintoff", game.paint) })
        {
            scene.Enter(on);
            Assert.True(thing.activeSelf);
            scene.Enter(off);
            Assert.False(thing.activeSelf);
        }
        scene.Enter("sand");
        Assert.False(game.clay.activeSelf); // no clay before the crane was used
        Assert.False(game.crane);
        game.cranebtn123();
        // SendMessage skips inactive objects, so the car must be active again for the sand zones
        // to reach GamePoint.
        scene.car.SetActive(true); // the crane's controls hand back to the truck
        foreach (var (sand, clay) in new[] { ("sand", game.clay), ("sand1", game.clay1), ("sand2", game.clay3), ("sand3", game.clay4) })
        {
            // Cleared before each zone, so each sand zone must set crane1 itself.
            game.crane1 = false;
            scene.Enter(sand);
            Assert.True(clay.activeSelf);
            Assert.True(game.crane1);
        }
        foreach (var zone in new[] { "offrock", "rockfalse1", "rockfalse2" })
            scene.Enter(zone);
        // Covers 24 fields, rock1, rock11, rockmini1 and rockmini11 through rock6, rock66,
        // rockmini6 and rockmini66, which the three zones must all switch off.
        Assert.All(Enumerable.Range(1, 6).SelectMany(i => new[] { $"rock{i}", $"rock{i}{i}", $"rockmini{i}", $"rockmini{i}{i}" }),
            name => Assert.False(Field(game, name).activeSelf));
        game.mainaudio.Play();
        scene.Enter("soundplay");
        Assert.True(game.rockfall.isPlaying);
        Assert.False(game.mainaudio.isPlaying);
        scene.Enter("soundstop");
        Assert.False(game.rockfall.isPlaying);
        Assert.True(game.mainaudio.isPlaying);
        scene.Enter("arrowoff");
        Assert.False(game.arrow.activeSelf);
    }

    [Fact]
    public void RewardRestartsTheAttempt()
    {
        var scene = new LevelScene(1);
        var game = scene.game;
        scene.Wait(286);
        for (int hit = 0; hit < 3; hit++)
            scene.Hit("Object");
        game.star1.enabled = false;
        game.EndCan();
        // Zeroed as a paused fail screen would be; the constructor restores it for the next test.
        Time.timeScale = 0;
        game.reward12();
        Assert.False(game.EndCanvas.enabled);
        Assert.All(new[] { game.star1, game.star2, game.star3 }, star => Assert.True(star.enabled));
        scene.Wait(1);
        // Without the restart, level 1 would show about 00:13 here (300 − 287).
        Assert.Equal("04:59", game.timing.text);
        // Without the restart, this would be the fourth hit and would fail the level within 2.1
        // seconds.
        scene.Hit("Object");
        scene.Wait(2.1f);
        Assert.False(game.EndCanvas.enabled);
    }
}
