/*
 * Replaces each %key% in the text with its value from the Localization asset, which is reloaded on
 * every call and read as key=value lines split at the first '='.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Assets.Scripts.Interface
{
    public static class Localizer
    {
        public static string Get(string text)
        {
            var texts = Resources.Load<TextAsset>("Localization").text.Split('\n').Where(line => line.Contains("="))
                .Select(line => line.Split(new[] {'='}, 2)).ToDictionary(pair => pair[0], pair => pair[1].TrimEnd('\r'));
            // A key with no line in the file throws KeyNotFoundException.
            return Regex.Replace(text, "%(.+?)%", match => texts[match.Groups[1].Value]);
        }
    }
}
