// Stand-in for the AppMetrica analytics SDK and its JSON helper (YMMJSONUtils): reports are logged, nothing is
// sent; the encoder hands on to Newtonsoft.Json.
using System.Collections.Generic;
using UnityEngine;
using YMMJSONUtils;

public class AppMetrica
{
    public static readonly AppMetrica Instance = new AppMetrica();

    public void ReportEvent(string message, Dictionary<string, object> parameters)
    {
        Debug.Log("AppMetrica ReportEvent " + message + " " + JSONEncoder.Encode(parameters));
    }
}

public struct YandexAppMetricaConfig
{
}

namespace YMMJSONUtils
{
    public static class JSONEncoder
    {
        public static string Encode(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}
