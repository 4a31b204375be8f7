using ZugferdAddIn.GAEB;
using System;
using System.Text;
using System.Linq;

namespace ZugferdAddIn.GAEB
{
    public static class OZLogic
    {
        public static string OZParser(string _OZ)
        {
            if (!string.IsNullOrWhiteSpace(_OZ) && _OZ.Length <= 9)
            {
                _OZ = _OZ.Replace(" ", "");

                string ozLos = _OZ.Substring(0, Math.Min(2, _OZ.Length)).Trim();
                string ozPos = _OZ.GetFixedText(2, 2).Trim();
                string ozUp = _OZ.GetFixedText(4, 4).Trim();
                string ozTl = _OZ.GetFixedText(8, 1).Trim();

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
