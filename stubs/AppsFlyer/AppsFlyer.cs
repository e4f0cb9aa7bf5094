// Stand-in for the AppsFlyer attribution SDK: every call is logged, nothing is sent.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("AppsFlyer setAppsFlyerKey " + key);
    }

    public static void setIsDebug(bool shouldEnable)
    {
        Debug.Log("AppsFlyer setIsDebug " + shouldEnable);
    }

    public static void setAppID(string appleAppId)
    {
        Debug.Log("AppsFlyer setAppID " + appleAppId);
    }

    public static void trackAppLaunch()
    {
        Debug.Log("AppsFlyer trackAppLaunch");
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer trackRichEvent " + eventName + " " + JsonConvert.SerializeObject(eventValues));
    }
}
