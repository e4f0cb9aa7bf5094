/*
 * Reports the start and completion of ads to the analytics wrapper's Instance as named events.
 * Their parameters are the provider and the ad type's enum name, for example AdStarted with
 * Provider Chartboost and Type RewardedVideo.
 */
using System.Collections.Generic;
using Assets.Scripts.Enums;
using Assets.Scripts.Wrappers;

namespace Assets.Scripts
{
    public static class GameEvents
    {
        public static void AdStarted(string provider, AdType type)
        {
            Report("AdStarted", provider, type);
        }

        public static void AdCompleted(string provider, AdType type)
        {
            Report("AdCompleted", provider, type);
        }

        private static void Report(string eventName, string provider, AdType type)
        {
            AnalitycsWrapper.Instance.Event(eventName, new Dictionary<string, object> {{"Provider", provider}, {"Type", type.ToString()}});
        }
    }
}
