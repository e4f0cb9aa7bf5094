/*
 * Builds Unity Colors from hex text or from 0-255 channel integers, fully opaque except in the
 * four-argument form.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace Assets.Scripts.Common
{
    public static class ColorHelper
    {
        public static Color GetColor(string hex)
        {
            // Accepts six hex digits with an optional leading '#'; any other input leaves too few
            // characters, and Substring throws.
            hex = Regex.Match(hex, "^#{0,1}(?<value>[A-Fa-f0-9]{6})$").Groups["value"].Value;
            var r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            var g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            var b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            return new Color32(r, g, b, 0xFF);
        }

        public static Color GetColor(int r, int g, int b)
        {
            // Divides by 255 without clamping, so (255, 128, 0) gives about (1, 0.502, 0).
            return new Color(r/255.0f, g/255.0f, b/255.0f, 1.0f);
        }

        public static Color GetColor(int r, int g, int b, int a)
        {
            return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
        }
    }
}
