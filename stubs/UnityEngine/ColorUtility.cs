// Stand-in for UnityEngine.ColorUtility: colours to and from html hex ("#RRGGBB" or "#RRGGBBAA").
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class ColorUtility
    {
        public static string ToHtmlStringRGBA(Color color)
        {
            return hex(color.r) + hex(color.g) + hex(color.b) + hex(color.a);
        }

        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color();
            uint value;
            // Only #RRGGBB and #RRGGBBAA parse here; Unity also accepts #RGB, #RGBA and colour
            // names such as red.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)
                || !uint.TryParse(htmlString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            if (htmlString.Length == 7)
            {
                value = (value << 8) | 0xFF;
            }
            color = new Color((value >> 24) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }

        private static string hex(float channel)
        {
            return ((int)Math.Round(Math.Clamp(channel, 0f, 1f) * 255)).ToString("X2");
        }
    }
}
