/*
 * Drives Chartboost ads through three locations: Video, Banner and RewardedVideo. Start caches all
 * three once per process and subscribes the SDK callbacks, and resuming the app re-caches any
 * location that is not cached. Each Show method checks that its location is cached before showing,
 * then raises GameEvents.AdStarted. Static callbacks restart music and track a rewarded state that
 * moves Ready, Started, Completed, then back to Ready. Only on close does that state tell Cinema
 * whether the reward is earned or skipped.
 */
using Assets.Scripts.Common;
using Assets.Scripts.Enums;

using ChartboostSDK;


using UnityEngine;

namespace Assets.Scripts.Ads
{
    public class ChartboostAds : Script
    {
        /// <summary>
        /// Static, so a second component's Start neither re-caches nor subscribes the static SDK
        /// events again, which would make every callback fire twice.
        /// </summary>
        private static bool _initialized;
        /// <summary>
        /// Shared by the instance ShowRewardedVideo and the static callbacks; it starts as Ready,
        /// the enum's first member.
        /// </summary>
        private static ChartboostRewardedState _chartboostRewardedState;

        public void Start()
        {
            if (_initialized)
                return;

            InitializeChartboost();
            _initialized = true;
        }

        /// <summary>
        /// Acts only on resume (pause false) after initialization, re-caching just the locations
        /// the SDK reports as not cached.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (!_initialized)
                return;

            if (!pause)
            {
                if (!Chartboost.hasRewardedVideo(AdZones.Chartboost.RewardedVideo))
                    Chartboost.cacheRewardedVideo(AdZones.Chartboost.RewardedVideo);

                if (!Chartboost.hasInterstitial(AdZones.Chartboost.Banner))
                    Chartboost.cacheInterstitial(AdZones.Chartboost.Banner);

                if (!Chartboost.hasInterstitial(AdZones.Chartboost.Video))
                    Chartboost.cacheInterstitial(AdZones.Chartboost.Video);
            }
        }

        public bool IsBannerReady()
        {
            return Chartboost.hasInterstitial(AdZones.Chartboost.Banner);
        }

        public bool IsInterstitialReady()
        {
            // True if either interstitial location is cached, matching the fallback in
            // ShowInterstitial.
            return Chartboost.hasInterstitial(AdZones.Chartboost.Video) || Chartboost.hasInterstitial(AdZones.Chartboost.Banner);
        }

        public bool IsRewardedVideoReady()
        {
            return Chartboost.hasRewardedVideo(AdZones.Chartboost.RewardedVideo);
        }

        public void ShowBanner()
        {
            if (!Chartboost.hasInterstitial(AdZones.Chartboost.Banner))
                return;

            Chartboost.showInterstitial(AdZones.Chartboost.Banner);
            GameEvents.AdStarted("Chartboost", AdType.Banner);
        }

        /// <summary>
        /// Prefers the Video location and falls back to Banner, reporting the type actually shown;
        /// if neither is cached, nothing is shown and no event is raised.
        /// </summary>
        public void ShowInterstitial()
        {
            if (Chartboost.hasInterstitial(AdZones.Chartboost.Video))
            {
                Chartboost.showInterstitial(AdZones.Chartboost.Video);
                GameEvents.AdStarted("Chartboost", AdType.Interstitial);
            }
            else if (Chartboost.hasInterstitial(AdZones.Chartboost.Banner))
            {
                Chartboost.showInterstitial(AdZones.Chartboost.Banner);
                GameEvents.AdStarted("Chartboost", AdType.Banner);
            }
        }

        public void ShowRewardedVideo()
        {
            if (!Chartboost.hasRewardedVideo(AdZones.Chartboost.RewardedVideo))
                return;

            Chartboost.showRewardedVideo(AdZones.Chartboost.RewardedVideo);
            GameEvents.AdStarted("Chartboost", AdType.RewardedVideo);
            // Marks this run as ours, so the completion and close callbacks can tell it from an
            // interstitial close, which arrives while the state is Ready.
            _chartboostRewardedState = ChartboostRewardedState.Started;
        }

        /// <summary>
        /// Rewarded and interstitial closes both go to ChartboostClosed; the Ready check there
        /// keeps interstitial closes from touching Cinema.
        /// </summary>
        private void InitializeChartboost()
        {
            Chartboost.cacheRewardedVideo(AdZones.Chartboost.RewardedVideo);
            Chartboost.cacheInterstitial(AdZones.Chartboost.Banner);
            Chartboost.cacheInterstitial(AdZones.Chartboost.Video);

            // assign delegates
            Chartboost.didCacheRewardedVideo += zone => Log("Chartboost rewarded video cached, zone = {0}", zone);
            Chartboost.didCacheInterstitial += zone => Log("Chartboost interstitial cached, zone = {0}", zone);

            Chartboost.didCompleteRewardedVideo += ChartboostCompleted;
            Chartboost.didCloseRewardedVideo += ChartboostClosed;
            Chartboost.didCloseInterstitial += ChartboostClosed;

            Chartboost.didFailToLoadRewardedVideo += (zone, error) => Log("Chartboost failed to load rewarded video, zone = {0}, error = {1}", zone, error);
            Chartboost.didFailToLoadInterstitial += (zone, error) => Log("Chartboost failed to load interstitial, zone = {0}, error = {1}", zone, error);
            Chartboost.didDismissRewardedVideo += zone => Log("Chartboost dismiss rewarded video, zone = {0}", zone);
            Chartboost.didDismissInterstitial += zone => Log("Chartboost dismiss interstitial, zone = {0}", zone);
        }

        /// <summary>
        /// Only a completion arriving while the state is Started counts, and it moves the state to
        /// Completed. A repeated callback is therefore ignored, and the reward itself waits for the
        /// close.
        /// </summary>
        public static void ChartboostCompleted(CBLocation location, int index)
        {
            Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();

            if (_chartboostRewardedState == ChartboostRewardedState.Started)
            {
                _chartboostRewardedState = ChartboostRewardedState.Completed;
                GameEvents.AdCompleted("Chartboost", AdType.RewardedVideo);
            }
        }

        /// <summary>
        /// Trace: Started, then completed, then closed gives Cinema.AdCompleted. Started, then
        /// closed with no completion gives AdSkipped. Either way the state is reset to Ready; while
        /// Ready, a close only restarts music.
        /// </summary>
        public static void ChartboostClosed(CBLocation location)
        {
            Assets.Scripts.Behaviour.AudioPlayer.Instance.PlayMusic();

            if (_chartboostRewardedState == ChartboostRewardedState.Ready)
                return;

            if (_chartboostRewardedState == ChartboostRewardedState.Completed)
                Features.Cinema.AdCompleted();
            else
                Features.Cinema.AdSkipped();

            _chartboostRewardedState = ChartboostRewardedState.Ready;
        }

        private enum ChartboostRewardedState
        {
            Ready,
            Started,
            Completed
        }

        public static class AdZones
        {
            public static class Chartboost
            {
                /// <summary>
                /// Named locations that the cache, check and show calls above all use.
                /// </summary>
                public static readonly CBLocation Video = CBLocation.locationFromName("Video");
                public static readonly CBLocation RewardedVideo = CBLocation.locationFromName("RewardedVideo");
                public static readonly CBLocation Banner = CBLocation.locationFromName("Banner");
            }
        }
    }
}
