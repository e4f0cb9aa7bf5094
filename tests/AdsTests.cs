/*
 * Checks the ads and analytics wiring on the host scene through the log lines it writes: LevelUp
 * reports, forced interstitials, purchases, ad rewards and music, and AdPlacement.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Ads;
using Assets.Scripts.Behaviour;
using Assets.Scripts.Data;
using Assets.Scripts.PlayerProfile;
using Assets.Scripts.Common;
using Assets.Scripts.Wrappers;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void LevelUpReportsSnapshotAndForcesInterstitialButNotForBots()
    {
        // With BotPlaying set, a LevelUp event must neither report LevelUp nor show an
        // interstitial.
        GameSettings.BotPlaying = true;
        AnalitycsWrapper.Instance.Event("LevelUp", new Dictionary<string, object>(), true);
        Assert.DoesNotContain(Logs, line => line.Contains("LevelUp") || line.Contains("showInterstitial"));
        GameSettings.BotPlaying = false;
        // After the banner is shown, the interstitial forced by LevelUp is expected at the Video
        // location, and the report is expected to add TownLevel 1 from the fresh profile.
        Script.Find<ChartboostAds>().ShowBanner();
        AnalitycsWrapper.Instance.Event("LevelUp", new Dictionary<string, object> {{"Level", 2}}, true);
        Assert.Contains("Analytics CustomEvent LevelUp", Logs);
        Assert.Contains(Logs, line => line.StartsWith("AppMetrica ReportEvent LevelUp {\"Level\":2,\"TownLevel\":1,"));
        Assert.Contains("Chartboost showInterstitial Video", Logs);
    }

    [Fact]
    public void SnapshotSumsStatisticsAndIsRebuiltOnlyOnLevelUp()
    {
        // Eight entries of 1 credit and 7 taps each are expected to give CreditsTotal 8 and
        // AverageWeeklyTaps 7.
        Profile.Instance.Statistics.AddRange(Enumerable.Range(0, 8).Select(i => new StatisticsData {Credits = 1, Taps = 7}));
        var built = Report("Build", true);
        Assert.Contains("\"CreditsTotal\":8,", built);
        Assert.Contains("\"AverageWeeklyTaps\":7,", built);
        // Population becomes 1000 without a refresh. An important non-LevelUp report is expected
        // to keep the cached 0, a non-important one to omit it, and LevelUp to rebuild it.
        ProfileHelper.AddPopulation(1000, false, false);
        Assert.Contains("\"Population\":0,", Report("Cached", true));
        Assert.DoesNotContain("Population", Report("Plain", false));
        Assert.Contains("\"Population\":1000,", Report("LevelUp", true));
    }

    [Fact]
    public void FailedReportStillForcesInterstitial()
    {
        // An event that carries its own TownLevel is expected to log no AppMetrica report, yet the
        // interstitial is still shown.
        AnalitycsWrapper.Instance.Event("LevelUp", new Dictionary<string, object> {{"TownLevel", 9}}, true);
        Assert.DoesNotContain(Logs, line => line.StartsWith("AppMetrica ReportEvent LevelUp"));
        Assert.Contains("Chartboost showInterstitial Video", Logs);
    }

    [Fact]
    public void PurchaseReportsRubyKeysAndRaisesSave()
    {
        AutoSave.NeedSave = false;
        var culture = CultureInfo.CurrentCulture;
        // Under German culture, where 2.5 is written 2,5, the logged values are still expected in
        // invariant form; the culture is restored right after the call.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        AnalitycsWrapper.Instance.Purchase("rubies", 2.5, "USD", 10, false);
        CultureInfo.CurrentCulture = culture;
        Assert.Contains(Logs, line => line.StartsWith("AppMetrica ReportEvent RubyKeysBuy {\"Count\":10,\"Sale\":false,\"TownLevel\":1,"));
        Assert.Contains("AppsFlyer trackRichEvent af_purchase {\"af_currency\":\"USD\",\"af_revenue\":\"2.5\",\"af_quantity\":\"1\"}", Logs);
        Assert.True(AutoSave.NeedSave);
    }

    [Fact]
    public void WatchedChartboostVideoGivesGoldKey()
    {
        var ads = Script.Find<ChartboostAds>();
        // A fresh scene is expected to have a rewarded video cached. Showing it uses it up, and
        // the next frame is expected to give one key, both ad events and music again.
        Assert.True(ads.IsRewardedVideoReady());
        AudioPlayer.Instance.StopMusic();
        ads.ShowRewardedVideo();
        Assert.False(ads.IsRewardedVideoReady());
        Scene.Frame();
        Assert.Equal(1, GoldKeys);
        Assert.Contains(Ad("AdStarted", "Chartboost", "RewardedVideo"), Logs);
        Assert.Contains(Ad("AdCompleted", "Chartboost", "RewardedVideo"), Logs);
        Assert.True(MusicPlaying);
    }

    [Fact]
    public void ClosedVideoOrInterstitialGivesNoGoldKey()
    {
        var ads = Script.Find<ChartboostAds>();
        ads.ShowRewardedVideo();
        // Closing the video early and then showing an interstitial must give no key and exactly
        // one skip message after the frame.
        ChartboostAds.ChartboostClosed(ChartboostAds.AdZones.Chartboost.RewardedVideo);
        ads.ShowInterstitial();
        Scene.Frame();
        Assert.Equal(0, GoldKeys);
        Assert.Single(Logs, "Rewarded video skipped, no reward");
    }

    [Fact]
    public void InterstitialFallsBackToBannerAndPauseRefillsEmptyZones()
    {
        var ads = Script.Find<ChartboostAds>();
        // With the Video interstitial used up, the second request is expected to fall back to the
        // banner, report it and leave no banner ready.
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        Assert.False(ads.IsBannerReady());
        Assert.Contains(Ad("AdStarted", "Chartboost", "Interstitial"), Logs);
        Assert.Contains(Ad("AdStarted", "Chartboost", "Banner"), Logs);
        Logs.Clear();
        // Resuming is expected to re-cache the empty Banner and Video interstitial locations, in
        // that order.
        ads.OnApplicationPause(false);
        Assert.Equal(new[] {"Chartboost cacheInterstitial Banner", "Chartboost cacheInterstitial Video"},
            Logs.Where(line => line.StartsWith("Chartboost cache")));
    }

    [Fact]
    public void FlyMobCallbacksRewardReportAndResumeMusic()
    {
        var ads = FlyMobAds.Instance;
        AudioPlayer.Instance.StopMusic();
        ads.FlyMobRewardedVideoCompleted();
        Assert.Equal(1, GoldKeys);
        Assert.Contains(Ad("AdCompleted", "FlyMob", "RewardedVideo"), Logs);
        Assert.True(MusicPlaying);
        ads.FlyMobInterstitialShown();
        Assert.Contains(Ad("AdStarted", "FlyMob", "Interstitial"), Logs);
        AudioPlayer.Instance.StopMusic();
        ads.FlyMobInterstitialClosed();
        Assert.True(MusicPlaying);
        AudioPlayer.Instance.StopMusic();
        ads.FlyMobInterstitialClicked();
        Assert.True(MusicPlaying);
    }

    [Fact]
    public void AdPlacementCallsItsDelegatesAndStopsMusic()
    {
        var shown = false;
        // The placement is expected to call its own delegates and stop music on Show, while
        // CreateStub gives a placement that is never ready.
        var placement = new AdPlacement(() => true, () => shown = true);
        Assert.True(placement.IsReady());
        placement.Show();
        Assert.True(shown);
        Assert.False(MusicPlaying);
        Assert.False(AdPlacement.CreateStub().IsReady());
    }

    /// <summary>
    /// Sends an event and returns the last AppMetrica line for it; Last throws if none was logged.
    /// </summary>
    private string Report(string eventName, bool important)
    {
        AnalitycsWrapper.Instance.Event(eventName, new Dictionary<string, object>(), important);
        return Logs.Last(line => line.StartsWith("AppMetrica ReportEvent " + eventName));
    }
}
