/*
 * Turns a compact ordinal number (OZ) of up to nine characters, spaces included, into a dotted
 * form. Spaces are removed, the text is cut into segments at offsets 0, 2, 4 and 8, and each
 * non-empty segment after the first is joined with a dot. Input that is blank, too long or has an
 * empty first segment gives an empty string.
 */
using ZugferdAddIn.GAEB;
using System;
using System.Text;
using System.Linq;

namespace ZugferdAddIn.GAEB
{
    public static class OZLogic
    {
        public static string OZParser(string oz)
        {
            if (!string.IsNullOrWhiteSpace(oz) && oz.Length <= 9)
            {
                oz = oz.Replace(" ", "");

                string ozLos = oz.Substring(0, Math.Min(2, oz.Length)).Trim();
                string ozPos = oz.GetFixedText(2, 2).Trim();
                string ozUp = oz.GetFixedText(4, 4).Trim();
                string ozTl = oz.GetFixedText(8, 1).Trim();

                if (string.IsNullOrWhiteSpace(ozLos)) return string.Empty;

                StringBuilder sb = new StringBuilder(ozLos);

                if (!string.IsNullOrWhiteSpace(ozPos)) sb.Append(".").Append(ozPos);
                if (!string.IsNullOrWhiteSpace(ozUp)) sb.Append(".").Append(ozUp);
                if (!string.IsNullOrWhiteSpace(ozTl)) sb.Append(".").Append(ozTl);

                return sb.ToString();
            }
            return string.Empty;
        }
    }
}
