// Stand-in for the Facebook SDK (Facebook.Unity): nothing initializes it here, so IsInitialized stays false;
// the calls only log.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized
        {
            get { return false; }
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB LogAppEvent " + logEvent);
        }

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            Debug.Log(string.Format("FB LogPurchase {0} {1}", logPurchase, currency));
        }
    }
}
