/*
 * Forwards gameplay and purchase events to several analytics services from one MonoBehaviour that
 * other code reaches through the static Instance. Event reports to Unity Analytics and AppMetrica,
 * and to Facebook once it is initialized. Important events also carry a player and town snapshot,
 * which GetPlayerInfo builds and GetPlayerProperties caches. Purchase reports in a similar way,
 * adds an AppsFlyer rich event and then flags an autosave. Both pass the event name to
 * AdForced.EventCallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Ads;
using Assets.Scripts.Common;
using Assets.Scripts.Data;
using Assets.Scripts.Features;
using Assets.Scripts.PlayerProfile;
using ChartboostSDK;
using YMMJSONUtils;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Analytics;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Wrappers
{
	[ExecuteInEditMode]
	public class AnalitycsWrapper : MonoBehaviour
	{
		[Header("AppMetrica")] public string AppMetricaIdAppStore;
		public string AppMetricaIdGooglePlay;
		public string AppMetricaIdXiaomi;

		[Header("Chartboost")] public string ChartboostAppIdGooglePlay;
		public string ChartboostAppSignatureGooglePlay;
		public string ChartboostAppIdAppStore;
		public string ChartboostAppSignatureAppStore;

		[Header("Tune")] public string AdvertiserId;
		public string ConversionKey;

		private Dictionary<string, object> _playerInfo;
		public static AnalitycsWrapper Instance;

		public void Awake()
		{
			// Because of ExecuteInEditMode, Awake and Start also run in the editor, so each one
			// returns early unless the application is playing.
			if (!Application.isPlaying)
				return;

			// Instance is assigned only in play mode and stays null until this Awake runs.
			Instance = this;
			AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
			AppsFlyer.setIsDebug(true);
			AppsFlyer.setAppID("YOUR_APP_ID");
			AppsFlyer.trackAppLaunch();
		}

		public void Start()
		{
			if (!Application.isPlaying)
				return;
			Chartboost.CreateWithAppId(ChartboostAppIdGooglePlay, ChartboostAppSignatureGooglePlay);
		}

		public void Event(string eventName, Dictionary<string, object> eventData, bool important = false)
		{
			// Bot sessions send nothing, and AdForced.EventCallback is skipped as well.
			if (GameSettings.BotPlaying)
				return;

			try
			{
				Debug.Log(string.Format("Event: {0}, data: {1}", eventName, JSONEncoder.Encode(eventData)));
				Analytics.CustomEvent(eventName, eventData);
				if (important)
				{
					// A LevelUp event forces the cached player snapshot to be rebuilt instead of
					// reusing the earlier one.
					var appMetricaData = GetPlayerProperties(eventName == "LevelUp");
					// Union drops only pairs that match in both key and value. A key present in
					// both with different values makes ToDictionary throw; the catch logs it, and
					// the Facebook report is then skipped.
					var data = eventData.Union(appMetricaData).ToDictionary(i => i.Key, i => i.Value);
					AppMetrica.Instance.ReportEvent(eventName, data);
				}
				else
					AppMetrica.Instance.ReportEvent(eventName, eventData);
				if (FB.IsInitialized)
					FB.LogAppEvent(eventName, parameters:eventData);
			}
			catch (Exception exc)
			{
				Debug.LogWarning(exc);
			}
			// Runs even when a report above throws, because it sits outside the try.
			AdForced.EventCallback(eventName);
		}

		public void Purchase(string sku, double price, string currencyCode, int amount, bool sale)
		{
			try
			{
				Debug.Log(string.Format("Purchase: sku={0}, price={1}, currencyCode={2}, amount={3}, sale={4}", sku,
					price, currencyCode, amount, sale));
				// Unity Analytics takes the price as a decimal, so the double is cast here.
				Analytics.Transaction(sku, (decimal) price, currencyCode);

				var eventData = new Dictionary<string, object>
				{
					{"Count", amount},
					{"Sale", sale}
				};
				var appMetricaData = GetPlayerProperties();
				var data = eventData.Union(appMetricaData).ToDictionary(i => i.Key, i => i.Value);
				AppMetrica.Instance.ReportEvent("RubyKeysBuy", data);

				// Send data.
				var stringEventData = new Dictionary<string, string>
				{
					{"af_currency", currencyCode},
					{"af_revenue", price.ToString(CultureInfo.InvariantCulture)},
					{"af_quantity", "1"}
				};
				AppsFlyer.trackRichEvent("af_purchase", stringEventData);

				var properties = new Dictionary<string, object> {{"sku", sku}};
				if (FB.IsInitialized)
					FB.LogPurchase((float) price, currencyCode, properties);
				// Unlike in Event, this call is inside the try, so any earlier exception skips it.
				AdForced.EventCallback("RubyKeysBuy");
			}
			catch (Exception exc)
			{
				Debug.LogWarning(exc);
			}
			// Set even when reporting failed.
			AutoSave.NeedSave = true;
		}

		private Dictionary<string, object> GetPlayerProperties(bool update = false)
		{
			// Without a loaded profile, an empty dictionary is returned and nothing is cached.
			if (!Profile.Loaded)
				return new Dictionary<string, object>();

			// The snapshot is rebuilt on request, or when the cache is missing or empty. The empty
			// cache left by a failed build is therefore retried on the next call. Callers receive
			// the cached instance itself.
			if (update || _playerInfo == null || _playerInfo.Count == 0)
			{
				try
				{
					_playerInfo = GetPlayerInfo();
				}
				catch (Exception exc)
				{
					Debug.LogWarning(exc);
					_playerInfo = new Dictionary<string, object>();
				}
			}
			return _playerInfo;
		}

		private static Dictionary<string, object> GetPlayerInfo()
		{
			long weeklyTaps = 0;
			// Sums Taps over the last seven Statistics entries, or fewer if there are fewer. With
			// 10 entries, i runs from 9 down to 3; with 3 entries it covers 2 to 0, yet the sum is
			// still divided by 7 below.
			for (int i = Profile.Instance.Statistics.Count - 1; i >= Math.Max(0, Profile.Instance.Statistics.Count - 7); i--)
				weeklyTaps += Profile.Instance.Statistics[i].Taps;

			StatisticsData stat = ProfileHelper.GetStatistics();

			// Values use integer division: PlayDays of 200000 seconds gives 2, and an
			// AverageWeeklyTaps sum of 20 gives 2.
			return new Dictionary<string, object>
			{
				{"TownLevel", ProfileHelper.GetTownLevel()},
				{"Buildings", Processes.MainLoop.TownParams.Buildings.Long},
				{"TotalBuildings", Processes.MainLoop.TownParams.TotalBuildings.Long},
				{"Population", Profile.Instance.Population.Long},
				{"Power", Processes.MainLoop.TownParams.Power.Long},
				{"Energy", Profile.Instance.Energy.Long},
				{"Credits", Profile.Instance.Resources.Credits.Long},
				{"Iron", Profile.Instance.Resources.Iron.Long},
				{"Concrete", Profile.Instance.Resources.Concrete.Long},
				{"CreditsTotal", (long) stat.Credits},
				{"IronTotal", (long) stat.Iron},
				{"ConcreteTotal", (long) stat.Concrete},
				{"GoldKeys", Profile.Instance.Resources.GoldKeys.Long},
				{"RubyKeys", Profile.Instance.Resources.RubyKeys.Long},
				{"Unemployment", Processes.MainLoop.TownParams.Unemployment.Long},
				{"FireHazard", Processes.MainLoop.TownParams.FireHazard.Long},
				{"Crime", Processes.MainLoop.TownParams.Crime.Long},
				{"FramesPerSecond", (int) FpsMonitor.Fps},
				{"PlayDays", Profile.Instance.PlaySeconds.Long/(24*60*60)},
				{"Taps", stat.Taps},
				{"AverageWeeklyTaps", weeklyTaps/7},
				{"ABTest", ProfileHelper.GetSplitTestGroup()}
			};
		}
	}
}
