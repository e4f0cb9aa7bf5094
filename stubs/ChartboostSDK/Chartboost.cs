// Stand-in for the Chartboost ad SDK (ChartboostSDK): ads are cached and "watched" on this machine, nothing is
// downloaded or displayed. A shown ad is watched to its end on the next frame; every call is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        private readonly string _name;

        private CBLocation(string name)
        {
            _name = name;
        }

        public static CBLocation locationFromName(string name)
        {
            return new CBLocation(name);
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public enum CBImpressionError
    {
        Internal
    }

    public class Chartboost : MonoBehaviour
    {
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        /// <summary>
        /// The didDismiss and didFailToLoad events are never raised in this stub, unlike the SDK,
        /// which raises them when an ad is dismissed or fails to load.
        /// </summary>
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didDismissInterstitial;

        private static readonly HashSet<string> Cached = new HashSet<string>();
        private static Action _watched;

        public static Chartboost CreateWithAppId(string appId, string appSignature)
        {
            Debug.Log(string.Format("Chartboost CreateWithAppId {0} {1}", appId, appSignature));
            return new GameObject("Chartboost").AddComponent<Chartboost>();
        }

        public static void cacheInterstitial(CBLocation location)
        {
            // The ad counts as cached at once and didCacheInterstitial fires inside this call,
            // unlike the SDK, which downloads the ad first and raises the event later.
            Call("cacheInterstitial", location);
            Cached.Add("Interstitial " + location);
            if (didCacheInterstitial != null)
                didCacheInterstitial(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Call("cacheRewardedVideo", location);
            Cached.Add("RewardedVideo " + location);
            if (didCacheRewardedVideo != null)
                didCacheRewardedVideo(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return Cached.Contains("Interstitial " + location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return Cached.Contains("RewardedVideo " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Call("showInterstitial", location);
            Cached.Remove("Interstitial " + location);
            _watched += () =>
            {
                if (didCloseInterstitial != null)
                    didCloseInterstitial(location);
            };
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Call("showRewardedVideo", location);
            Cached.Remove("RewardedVideo " + location);
            _watched += () =>
            {
                if (didCompleteRewardedVideo != null)
                    didCompleteRewardedVideo(location, 1);
                if (didCloseRewardedVideo != null)
                    didCloseRewardedVideo(location);
            };
        }

        public void Update()
        {
            var watched = _watched;
            _watched = null;
            if (watched != null)
                watched();
        }

        private static void Call(string name, CBLocation location)
        {
            Debug.Log(string.Format("Chartboost {0} {1}", name, location));
        }
    }
}
