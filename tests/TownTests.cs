/*
 * Drives the built game through its debug console commands and reads the results from the profile,
 * the resource label, the save folder and the log. The tests cover start-up, debug commands,
 * saving and loading towns by index, the support mail link built by SendLogs, and promo codes that
 * carry a town index. Each test starts from GameTest's fresh town, so expected values assume zero
 * resources.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text.RegularExpressions;
using Assets.Scripts;
using Assets.Scripts.Ads;
using Assets.Scripts.BitTicket;
using Assets.Scripts.Common;
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;
using ChartboostSDK;
using Ionic.Zlib;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using Zones = Assets.Scripts.Ads.ChartboostAds.AdZones.Chartboost;

public class TownTests : GameTest
{
    /// <summary>
    /// Label text of a town with no resources, expected after start, after RESET and after loading
    /// a town with no resources.
    /// </summary>
    private const string Fresh = "Credits 0, Iron 0, Concrete 0, Gold keys 0, Ruby keys 0, Population 0, Energy 0";

    [Fact]
    public void StartBeginsNewTownWithSdksAndMusic()
    {
        Assert.Contains("AppsFlyer trackAppLaunch", Logs);
        Assert.Contains("Chartboost CreateWithAppId host-app host-signature", Logs);
        Assert.True(Chartboost.hasRewardedVideo(Zones.RewardedVideo) && Chartboost.hasInterstitial(Zones.Banner) && Chartboost.hasInterstitial(Zones.Video));
        Assert.Equal("0", Profile.Instance.TownIndex.String);
        Assert.True(MusicPlaying);
        Assert.Equal(Fresh, Label);
        Assert.NotNull(FlyMobAds.Instance);
    }

    [Fact]
    public void StartLoadsLowestNumberedSavedTown()
    {
        // Both 10.json and 2.json exist; town 2 is expected to load, so files are ordered by
        // number, not as text, where "10" would sort first.
        Save(10, "{\"TownIndex\":10}");
        Save(2, "{\"TownIndex\":2,\"Level\":4}");
        // Built a second time because the constructor's build ran on an empty folder.
        Scene.Build();
        Assert.Equal(4, ProfileHelper.GetTownLevel());
    }

    [Fact]
    public void DebugCommandsAddToTownAndLabel()
    {
        foreach (var command in new[] {"ADDCR", "ADDIR", "ADDCO", "ADDGK", "ADDRK", "ADDPO", "ADDEN"})
            Scene.Command(command);
        // Each ADD command adds one fixed amount, such as 1000000 credits or 1 gold key, and none
        // of them records statistics.
        Assert.Equal("Credits 1000000, Iron 10000, Concrete 10000, Gold keys 1, Ruby keys 1, Population 1000, Energy 500", Label);
        Assert.Empty(Profile.Instance.Statistics);
    }

    [Fact]
    public void DebugCommandsSwitchToolsAndSettings()
    {
        // Set first so the test can see a command clear the ban; the security data is kept to
        // check that it is replaced by a new object.
        Profile.Instance.Banned = true;
        var security = Profile.Instance.BitTicketSecurityData;
        foreach (var command in new[] {"FASTT", "TESTT", "SHOWC", "CHEAT", "BTRES", "BTMST", "PSCR"})
            Scene.Command(command);
        Assert.Equal(10, GameSettings.FastTap);
        Assert.True(UI.TestTools.TestToolsButton.activeSelf);
        Assert.Contains("Executing PSCR", Script.Find<DebugConsole>().Output.text);
        Assert.False(Profile.Instance.Banned);
        Assert.NotSame(security, Profile.Instance.BitTicketSecurityData);
        Assert.True(GameSettings.Master);
        Assert.True(UI.BuildingPage.Rankings.activeSelf);
        // A second SHOWC empties the console output.
        Scene.Command("SHOWC");
        Assert.Equal("", Script.Find<DebugConsole>().Output.text);
    }

    [Fact]
    public void ResetKeepsTownIndexAndOtherWordsChangeNothing()
    {
        Scene.Command("ADDCR");
        var json = Profile.Instance.ToJson();
        // Neither command changes the saved profile JSON.
        Scene.Command("GSCR");
        Scene.Command("BUILD");
        // With Release on, RESET does nothing and logs nothing; with it off, RESET builds a fresh
        // town but keeps the current index, here 3.
        GameSettings.Release = true;
        Scene.Command("RESET");
        Assert.Equal(json, Profile.Instance.ToJson());
        Assert.DoesNotContain("Executing RESET", Logs);
        GameSettings.Release = false;
        Profile.Instance.TownIndex = new Number(3);
        Scene.Command("RESET");
        Assert.Equal("3", Profile.Instance.TownIndex.String);
        Assert.Equal(Fresh, Label);
    }

    [Fact]
    public void TownIsSavedWhenChangedAndLoadedByIndex()
    {
        var file = Path.Combine(AutoSave.TownsPath, "0.json");
        Scene.Command("ADDCR");
        // The change is written to 0.json at once, before any frame runs.
        Assert.Equal(1000000, JsonConvert.DeserializeObject<Profile>(File.ReadAllText(file)).Resources.Credits.Long);
        File.Delete(file);
        // A frame with no change does not write the deleted file again, so saving follows changes,
        // not frames.
        Scene.Frame();
        Assert.False(File.Exists(file));
        Save(1, new Profile {TownIndex = new Number(1), Level = 5}.ToJson());
        // LOAD1 reads 1.json; the label is Fresh because that profile has no resources.
        Scene.Command("LOAD1");
        Assert.Equal(5, ProfileHelper.GetTownLevel());
        Assert.Equal(Fresh, Label);
    }

    [Fact]
    public void MissingTownOnlyWarnsAndBrokenTownKeepsItsText()
    {
        var profile = Profile.Instance;
        // With no file for index 2, the game only warns and keeps the same profile object.
        Scene.Command("LOAD2");
        Assert.Contains("No saved town 2", Logs);
        Assert.Same(profile, Profile.Instance);
        // An unreadable file still gives a new profile that keeps the raw text in ErrorJson and
        // takes the index from the command.
        Save(2, "{broken");
        Scene.Command("LOAD2");
        Assert.Equal("{broken", Profile.Instance.ErrorJson);
        Assert.Equal("2", Profile.Instance.TownIndex.String);
    }

    [Fact]
    public void SendLogsMailsTownAndLogsOnceInFiveSeconds()
    {
        Scene.Command("SENDL");
        // This second call comes right after SENDL, inside the five seconds, so only one OpenURL
        // line is logged.
        Commands.SendLogs(false);
        var url = Assert.Single(Logs, line => line.StartsWith("OpenURL"));
        Assert.StartsWith("OpenURL mailto:support@publisher.example?subject=", url);
        var body = Body(url);
        Assert.Contains("Version=" + Application.version + "\n\nDevice=" + SystemInfo.deviceModel + "\n\nIndex=0\n", body);
        // The profile travels GZip-compressed and Base64-encoded; decoding in reverse gives the
        // same JSON.
        var profile = Regex.Match(body, "Profile=(.*)\n\nLogs=").Groups[1].Value;
        Assert.Equal(Profile.Instance.ToJson(), GZipStream.UncompressString(Convert.FromBase64String(profile)));
        Assert.Contains("Executing SENDL", body);
        Assert.EndsWith("\n\nPlease describe what you did and what went wrong.", body);
    }

    [Fact]
    public void SendLogsToDeveloperCarriesBrokenTownAndCutsLongLogs()
    {
        // With ErrorJson set, the mail goes to a different recipient and carries the broken text
        // as is instead of compressing it.
        Profile.Instance.ErrorJson = "{broken";
        // The 10001 x's plus the newline make 10002 characters; the body keeps the last 10000,
        // 9999 x's and the newline, after a <cut> marker, so long logs are trimmed from the start.
        Debug.Log(new string('x', 10001));
        Commands.SendLogs(false);
        var url = Logs.Last();
        Assert.StartsWith("OpenURL mailto:developer@studio.example?", url);
        var body = Body(url);
        Assert.Contains("Profile={broken\n", body);
        var logs = Regex.Match(body, "Logs=(.*)\n\nPlease", RegexOptions.Singleline).Groups[1].Value;
        Assert.Equal("<cut>" + new string('x', 9999) + "\n", logs);
    }

    [Fact]
    public void PromoCodeCarriesTownIndex()
    {
        var code = PromoCode.GeneratePromoCode();
        // The code for town 0 is six characters long.
        Assert.Equal(6, code.Length);
        Assert.Equal("0", PromoCode.DecodePromoCode(code));
        Assert.Equal("12345", PromoCode.DecodePromoCode(PromoCode.GeneratePromoCode("12345")));
    }

    [Fact]
    public void ChangedOrShortPromoCodeIsRefused()
    {
        var code = PromoCode.GeneratePromoCode("12345");
        // Swapping the first character between T and H makes the check fail with
        // SecurityException; dropping a character gives ArgumentException.
        Assert.Throws<SecurityException>(() => PromoCode.DecodePromoCode((code[0] == 'T' ? 'H' : 'T') + code.Substring(1)));
        Assert.Throws<ArgumentException>(() => PromoCode.DecodePromoCode(code.Substring(1)));
    }

    /// <summary>
    /// Takes everything after "&amp;body=", which is 6 characters long, and URL-decodes it.
    /// </summary>
    private static string Body(string url) => WebUtility.UrlDecode(url.Substring(url.IndexOf("&body=") + 6));
}
