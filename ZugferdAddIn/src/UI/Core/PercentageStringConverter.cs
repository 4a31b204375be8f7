/*
 * Appends " %" to a bound string for display and, when the value flows back, removes every percent
 * sign and trims the rest.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZugferdAddIn.UI.Core
{
    public class PercentageStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strValue = value as string;
            if (string.IsNullOrWhiteSpace(strValue))
                return string.Empty;

            // Example: "19" displays as "19 %", and "19 %" stays unchanged; null, blank or
            // non-string input yields an empty string.
            return strValue.EndsWith(" %") ? strValue : strValue + " %";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strValue = value as string;
            if (string.IsNullOrWhiteSpace(strValue))
                return string.Empty;

            // Ta bort ' %' om det finns när vi avmonterar
            return strValue.Replace("%", "").Trim();
        }
    }
}
