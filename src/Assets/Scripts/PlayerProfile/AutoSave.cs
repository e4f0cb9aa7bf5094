/*
 * On each Update, once a profile is loaded and NeedSave was set, writes the profile's JSON under
 * the persistent data path, creating the folder; for example, TownIndex 2 gives Towns/2.json.
 */
using System.IO;
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.PlayerProfile
{
    public class AutoSave : Script
    {
        public static bool NeedSave;

        public static string TownsPath
        {
            get { return Path.Combine(Application.persistentDataPath, "Towns"); }
        }

        public void Update()
        {
            if (!NeedSave || !Profile.Loaded)
                return;

            // The flag is cleared before writing, so a failed write is not retried until another
            // save is requested.
            NeedSave = false;
            Directory.CreateDirectory(TownsPath);
            File.WriteAllText(Path.Combine(TownsPath, Profile.Instance.TownIndex + ".json"), Profile.Instance.ToJson());
        }
    }
}
