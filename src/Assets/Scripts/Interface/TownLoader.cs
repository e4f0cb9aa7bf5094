/*
 * Reads every saved town file (*.json) under AutoSave.TownsPath into a map from file name to text.
 * Initialize, SelectTown and Load must then run in that order to turn the selected text into
 * Profile.Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Common;
using Assets.Scripts.PlayerProfile;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.Interface
{
    public class TownLoader : Script
    {
        private Dictionary<string, string> _towns;
        private string _selected;

        public void GetTowns(Action<Dictionary<string, string>> callback)
        {
            var towns = new Dictionary<string, string>();
            if (Directory.Exists(AutoSave.TownsPath))
            {
                foreach (var file in Directory.GetFiles(AutoSave.TownsPath, "*.json"))
                    towns[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
            }
            // The callback runs before GetTowns returns; a missing folder gives an empty map.
            callback(towns);
        }

        public void Initialize(Dictionary<string, string> towns)
        {
            _towns = towns;
        }

        public void SelectTown(string index)
        {
            // An unknown index leaves no town selected, so a later Load does nothing.
            _selected = _towns.ContainsKey(index) ? index : null;
            if (_selected == null)
                Debug.LogWarning("No saved town " + index);
        }

        public void Load()
        {
            if (_selected == null)
                return;

            var json = _towns[_selected];
            try
            {
                Profile.Instance = JsonConvert.DeserializeObject<Profile>(json);
            }
            catch (JsonException)
            {
                // Unparseable JSON still gives a blank profile for that town and keeps the raw
                // text in ErrorJson; a file name that is not an integer makes int.Parse throw
                // here.
                Profile.Instance = new Profile {TownIndex = new Number(int.Parse(_selected)), ErrorJson = json};
            }
            Profile.Loaded = true;
            UI.Refresh();
        }
    }
}
