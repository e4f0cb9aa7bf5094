/*
 * Gives each scenario test a fresh game: the constructor clears saved towns, puts static state
 * back to defaults, hooks the log and builds the scene, and the helpers then read the label, keys
 * and music. Because the scene and profile live in statics shared by all tests, the assembly
 * attribute turns off parallel runs, so two tests never rebuild the same state at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.Ads;
using Assets.Scripts.Behaviour;
using Assets.Scripts.Common;
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as examples/Host does, from a fresh town in an empty save folder, and keeps the log lines.
/// The game's static state is set back to what a new process holds.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Filled by the log hook set in the constructor, in logging order, from the scene build to the
    /// end of the test.
    /// </summary>
    protected readonly List<string> Logs = new List<string>();

    protected GameTest()
    {
        // Cleared before building, so Scene.Build finds no save and starts town 0.
        if (Directory.Exists(AutoSave.TownsPath))
            Directory.Delete(AutoSave.TownsPath, true);
        ResetStatics(typeof(ChartboostAds));
        ResetStatics(typeof(Chartboost));
        // Sets the private report time far below zero, so the first SendLogs call in a test is not
        // held back by a call from an earlier test.
        typeof(Commands).GetField("_reportTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -999f);
        Profile.Instance = null;
        GameSettings.Release = GameSettings.Master = GameSettings.BotPlaying = false;
        GameSettings.FastTap = 1;
        // Subscribed before Scene.Build, so lines logged during start-up are captured too.
        Application.logMessageReceived += (condition, stackTrace, type) => Logs.Add(condition);
        Scene.Build();
    }

    protected static string Label => Script.Find<UI>().Resources.text;

    protected static long GoldKeys => Profile.Instance.Resources.GoldKeys.Long;

    protected static bool MusicPlaying => AudioPlayer.Instance.Music.isPlaying;

    /// <summary>
    /// Builds the exact analytics line expected for an ad event; the doubled braces produce literal
    /// { and } around the JSON.
    /// </summary>
    protected static string Ad(string eventName, string provider, string type) =>
        $"AppMetrica ReportEvent {eventName} {{\"Provider\":\"{provider}\",\"Type\":\"{type}\"}}";

    protected static void Save(int index, string json)
    {
        Directory.CreateDirectory(AutoSave.TownsPath);
        File.WriteAllText(Path.Combine(AutoSave.TownsPath, index + ".json"), json);
    }

    /// <summary>
    /// Each writable private static field gets its type's default, a zeroed struct or null;
    /// readonly fields are skipped.
    /// </summary>
    private static void ResetStatics(Type type)
    {
        foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            if (!field.IsInitOnly)
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
    }
}
