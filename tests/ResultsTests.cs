/*
 * Exercises the mission's GameStat controller: pause and resume, complete and failed with their
 * delayed panels, the result-screen buttons, and what gets saved to PlayerPrefs. It also checks
 * which interstitial ad network each screen picks and where each screen puts the banner. Ad
 * readiness is set through the flags that the Play constructor clears, and the ads shown are read
 * back from Host.log lines.
 */
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ResultsTests : Play
{
    [Fact]
    public void PauseResumeCompleteFailAndTheResultButtons()
    {
        PlayerPrefs.SetInt("unlockLevels", 1);
        var stat = Mission("2");
        // Pausing sets the time scale and listener volume to 0. Resuming restores both, but keeps
        // the volume at 0 while the sound preference is "off".
        stat.pause();
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.True(stat.pause_Panel.activeSelf);
        stat.resume();
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.False(stat.pause_Panel.activeSelf);
        PlayerPrefs.SetString("sound", "off");
        stat.pause();
        stat.resume();
        Assert.Equal(0, AudioListener.volume);
        // Completing level 2 with unlockLevels at 1 adds 500 to the score and raises unlockLevels
        // to 2. The panel appears only after about two seconds.
        stat.complete();
        Assert.Equal((500, 2), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("unlockLevels")));
        Host.Seconds(1.9f);
        Assert.False(stat.complete_Panel.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(stat.complete_Panel.activeSelf);
        stat.failed();
        Host.Seconds(1.9f);
        Assert.False(stat.failed_Panel.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(stat.failed_Panel.activeSelf);
        // restart reloads MainLevel with a new GameStat, which then drives next and home.
        stat.restart();
        Host.Frames(1);
        Assert.Equal("MainLevel", Host.scene);
        Assert.NotSame(stat, Host.Find<GameStat>());
        Host.Find<GameStat>().next();
        Host.Frames(1);
        Assert.Equal("Level Selection", Host.scene);
        Mission("2").home();
        Host.Frames(1);
        Assert.Equal("Main Menu", Host.scene);
    }

    [Fact]
    public void ProgressAndCoinsChangeOnlyWhenEarned()
    {
        // Completing level 2 when unlockLevels is already 3 leaves it at 3, so progress only goes
        // up.
        PlayerPrefs.SetInt("unlockLevels", 3);
        Mission("2").complete();
        Assert.Equal((500, 3), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("unlockLevels")));
        // 1999 is one short of the first hero's 2000 price. The unlock is refused, the score and
        // the "number" preference stay unchanged, and the lock stays visible.
        PlayerPrefs.SetInt("score", 1999);
        Host.Load("Character Selection");
        Host.Frames(1);
        var select = Host.Find<characterSelection>();
        select.right();
        select.unlock();
        Host.Frames(1);
        Assert.Equal((1999, 0), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("number")));
        Assert.True(select.lockImage.activeSelf);
    }

    [Fact]
    public void EnemyDeathsCountOnceAndCompleteOnce()
    {
        Mission("1");
        Host.Find("enemies").SetActive(true);
        Contact("fire", "OnTriggerEnter", Host.Find("enemy1"));
        Host.Frames(1);
        // A second hit on an enemy that is already dead is ignored, so the counter stays at 2.
        Contact("fire", "OnTriggerEnter", Host.Find("enemy1"));
        Host.Frames(1);
        Assert.Equal(2, Host.Find<enemyCounter>().totalEnemies);
        Contact("fire", "OnTriggerEnter", Host.Find("enemy2"));
        Contact("fire", "OnTriggerEnter", Host.Find("enemy3"));
        // All three kills give 500, one completion reward, not more.
        Host.Seconds(5);
        Assert.Equal(500, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void PauseHoldsTheCompletePanelDelay()
    {
        var stat = Mission("1");
        stat.complete();
        // Pausing with the time scale at 0 holds the two-second panel delay, so 5 seconds pass
        // without the panel. After resume it shows within 2.1 seconds.
        stat.pause();
        Host.Seconds(5);
        Assert.False(stat.complete_Panel.activeSelf);
        stat.resume();
        Host.Seconds(2.1f);
        Assert.True(stat.complete_Panel.activeSelf);
    }

    // The one interstitial shown since the log was cleared.
    static string Shown() => Assert.Single(Host.log, line => line is "Unity Ads: Show" or "Heyzap: show" or "AdMob: show interstitial");

    static string ShownOnPause(GameStat stat)
    {
        // Clearing the log first means Shown sees only the ad from this one pause.
        Host.log.Clear();
        stat.pause();
        stat.resume();
        return Shown();
    }

    [Fact]
    public void FirstReadyAdNetworkWinsInEachScreensOrder()
    {
        var stat = Mission("1");
        // On pause the order is Unity Ads, then Heyzap, then AdMob, and each network is used only
        // when those before it are not ready.
        Advertisement.ready = HZInterstitialAd.available = Admob.Instance().interstitialReady = true;
        Assert.Equal("Unity Ads: Show", ShownOnPause(stat));
        Advertisement.ready = false;
        Assert.Equal("Heyzap: show", ShownOnPause(stat));
        HZInterstitialAd.available = false;
        Assert.Equal("AdMob: show interstitial", ShownOnPause(stat));
        Advertisement.ready = HZInterstitialAd.available = true;
        Host.log.Clear();
        // Two completions in a row log exactly one interstitial, from Unity Ads.
        stat.complete();
        Host.Seconds(2.1f);
        stat.complete();
        Host.Seconds(2.1f);
        Assert.Equal("Unity Ads: Show", Shown());
        stat = Mission("1");
        Host.log.Clear();
        // With the same readiness, failing picks Heyzap, so the failed screen checks the networks
        // in a different order than the complete screen.
        stat.failed();
        Host.Seconds(2.1f);
        stat.failed();
        Host.Seconds(2.1f);
        Assert.Equal("Heyzap: show", Shown());
    }

    [Fact]
    public void BannersSitWhereEachScreenSays()
    {
        (AdSize, string) Banner() => (Admob.Instance().bannerSize, Admob.Instance().bannerPosition);
        var rectangle = (AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT);
        Host.Load("Main Menu");
        Host.Frames(1);
        // The menus use the medium rectangle at the bottom right, and character selection uses a
        // 320 by 50 banner at the top.
        Assert.Equal(rectangle, Banner());
        Host.Load("Character Selection");
        Host.Frames(1);
        Assert.Equal((320, 50, AdPosition.TOP_CENTER), (Banner().Item1.width, Banner().Item1.height, Banner().Item2));
        Host.Load("Level Selection");
        Host.Frames(1);
        Assert.Equal(rectangle, Banner());
        var stat = Mission("1");
        // Play uses a smart banner at the top. Pausing and the complete screen switch to the
        // rectangle, and resuming switches back.
        Assert.Equal((AdSize.SmartBanner, AdPosition.TOP_CENTER), Banner());
        stat.pause();
        Assert.Equal(rectangle, Banner());
        stat.resume();
        Assert.Equal((AdSize.SmartBanner, AdPosition.TOP_CENTER), Banner());
        stat.complete();
        Host.Seconds(2.1f);
        Assert.Equal(rectangle, Banner());
    }
}
