/*
 * On a LevelUp event, shows an interstitial if the Chartboost ads behaviour has one ready; other
 * events are ignored.
 */
using Assets.Scripts.Common;

namespace Assets.Scripts.Ads
{
    public static class AdForced
    {
        public static void EventCallback(string eventName)
        {
            if (eventName != "LevelUp")
                return;

            var ads = Script.Find<ChartboostAds>();
            if (ads.IsInterstitialReady())
                ads.ShowInterstitial();
        }
    }
}
