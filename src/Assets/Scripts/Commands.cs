/*
 * Debug command handler and issue reporter. Execute maps fixed command strings to cheats such as
 * adding resources, keys or energy, toggling test tools and the debug console, resetting the
 * engine or loading a numbered town. It does nothing in release builds or for unrecognised
 * strings. SendLogs gathers the app version, device model, town index, a profile snapshot and
 * recent console logs into a mailto link and opens it, at most once every five seconds.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common;
using Assets.Scripts.Data;
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;
using Ionic.Zlib;
using UnityEngine;

namespace Assets.Scripts
{
    public static class Commands
    {
        #region ---Settings--

        private static Dictionary<string, int> CrashOwner;
        /// <summary>
        /// Starts far in the past so the first SendLogs call always passes the five-second
        /// throttle.
        /// </summary>
        private static float _reportTime = -999f;

        #endregion // Settings

        #region --Functions--

        public static void Execute(string command)
        {
            // Checked before logging, so release builds neither log nor run any command.
            if (GameSettings.Release)
            {
                return;
            }

            Debug.Log("Executing " + command);

            // Matching is exact and case-sensitive; unknown commands and "GSCR" fall through
            // without effect.
            switch(command)
            {
                case "RESET":
                    Engine.Instance.Reset();
                    break;
                case "ADDCR":
                    ProfileHelper.AddCredits(1000000d, true, false);
                    break;
                case "ADDIR":
                    ProfileHelper.AddIron(10000d, true, false);
                    break;
                case "ADDCO":
                    ProfileHelper.AddConcrete(10000d, true, false);
                    break;
                case "ADDGK":
                    Profile.Instance.Resources.GoldKeys += 1;
                    UI.Refresh();
                    break;
                case "ADDRK":
                    Profile.Instance.Resources.RubyKeys += 1;
                    UI.Refresh();
                    break;
                case "ADDPO":
                    ProfileHelper.AddPopulation(1000d, true, false);
                    break;
                case "ADDEN":
                    Profile.Instance.Energy += 500;
                    UI.Refresh();
                    break;
                // Both names set FastTap to the same value.
                case "FASTB":
                case "FASTT":
                    GameSettings.FastTap = 10;
                    break;
                case "SENDL":
                    SendLogs();
                    break;
                case "LOAD0":
                    // GetTowns answers through a callback, so initialization, selection and
                    // loading happen only after the town list arrives.
                    UI.TownLoader.GetTowns((towns) => { UI.TownLoader.Initialize(towns); UI.TownLoader.SelectTown("0"); UI.TownLoader.Load(); });
                    break;
                case "LOAD1":
                    UI.TownLoader.GetTowns((towns) => { UI.TownLoader.Initialize(towns); UI.TownLoader.SelectTown("1"); UI.TownLoader.Load(); });
                    break;
                case "LOAD2":
                    UI.TownLoader.GetTowns((towns) => { UI.TownLoader.Initialize(towns); UI.TownLoader.SelectTown("2"); UI.TownLoader.Load(); });
                    break;
                case "TESTT":
                    UI.TestTools.TestToolsButton.SetActive(true);
                    break;
                case "SHOWC":
                    // Toggles visibility and, either way, leaves stack traces switched on.
                    Common.Script.Find<DebugConsole>().Show = !Common.Script.Find<DebugConsole>().Show;
                    Common.Script.Find<DebugConsole>().StackTrace = true;
                    break;
                case "CHEAT":
                    ProfileHelper.UnBan();
                    break;
                case "BTRES":
                    Profile.Instance.BitTicketSecurityData = new BitTicketSecurityData();
                    break;
                case "BTMST":
                    GameSettings.Master = !GameSettings.Master;
                    break;
                case "PSCR":
                    UI.BuildingPage.OpenRankings();
                    break;
                case "GSCR":
                    break;
            }
        }
        public static void SendLogs(bool publisher = true)
        {
            if (Time.time - _reportTime < 5)
            {
                return;
            }
            _reportTime = Time.time;
            string n = Environment.NewLine;
            // One Replace pass collapses doubled line breaks; a run of three line breaks becomes
            // two.
            string logs = Script.FindSingle<DebugConsole>().GetLogs().Replace(n + n, n);
            if (logs.Length > 10000)
            {
                // Keeps the newest 10000 characters behind a "<cut>" marker; for example, 12000
                // characters of logs lose their first 2000.
                logs = "<cut>" + logs.Substring(logs.Length - 10000, 10000);
            }
            // A stored ErrorJson takes priority; otherwise the live profile is serialized and
            // compressed to base64.
            string data = Profile.Instance.ErrorJson ?? Profile.Instance.ToJson().SaveToCompressedBase64();
            string description = Localizer.Get("%Common.ProvideIssueDetails%");
            string body = string.Format("Version={0}\n\nDevice={1}\n\nIndex={2}\n\nProfile={3}\n\nLogs={4}\n\n{5}",
                Application.version, SystemInfo.deviceModel, Profile.Instance.TownIndex, data, logs, description);
            // The flag only chooses the recipient address.
            string email = publisher ? "support@publisher.example" : "developer@studio.example";
            var uri = String.Format("mailto:{0}?subject={1}&body={2}", email, Escape("Tap Tap Builder Issue"), Escape(body));
            Application.OpenURL(uri);
        }

        private static string Escape(string value)
        {
            // EscapeURL writes spaces as '+', which a mailto body would show literally; literal
            // plus signs are already encoded as %2B, so only spaces turn into %20.
            return WWW.EscapeURL(value).Replace("+", "%20");
        }

        #endregion // Functions
    }
}
