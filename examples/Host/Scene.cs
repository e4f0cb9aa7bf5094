/*
 * Every object the game looks up is created and wired before any message is sent. Awake reaches
 * all behaviours before Start, because Start code such as Engine.Start uses the static references
 * that UI.Awake stores. After Build, each Command or Frame sends Update once.
 */
using Assets.Scripts;
using Assets.Scripts.Ads;
using Assets.Scripts.Behaviour;
using Assets.Scripts.Common;
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;
using Assets.Scripts.Wrappers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the game's scene, runs Awake then Start on every behaviour, and runs frames.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Clearing the registry first lets Build run again and leaves only the new scene's objects
        // to be found.
        foreach (var obj in Object.FindObjectsOfType<Object>())
            Object.Destroy(obj);

        var engine = new GameObject("Engine");
        engine.AddComponent<Engine>();
        engine.AddComponent<AutoSave>();
        engine.AddComponent<FpsMonitor>();
        var analytics = new GameObject("Analytics").AddComponent<AnalitycsWrapper>();
        analytics.ChartboostAppIdGooglePlay = "host-app";
        analytics.ChartboostAppSignatureGooglePlay = "host-signature";
        new GameObject("Ads").AddComponent<ChartboostAds>();
        var audio = new GameObject("Audio");
        // AudioPlayer.Start plays this source, so it has to be assigned before Start is sent.
        audio.AddComponent<AudioPlayer>().Music = audio.AddComponent<AudioSource>();
        var ui = new GameObject("UI");
        ui.AddComponent<UI>().Resources = new GameObject("Resources").AddComponent<Text>();
        ui.AddComponent<TownLoader>();
        // Hidden objects start inactive, so the host can print them once the game activates them.
        ui.AddComponent<TestTools>().TestToolsButton = Hidden("TestToolsButton");
        ui.AddComponent<BuildingPage>().Rankings = Hidden("Rankings");
        new GameObject("DebugConsole").AddComponent<DebugConsole>().Output = new GameObject("Output").AddComponent<Text>();

        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// The command field's input, then one frame.
    /// </summary>
    public static void Command(string command)
    {
        Commands.Execute(command);
        Frame();
    }

    public static void Frame()
    {
        Send("Update");
    }

    private static GameObject Hidden(string name)
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    private static void Send(string message)
    {
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            behaviour.GetType().GetMethod(message)?.Invoke(behaviour, null);
    }
}
