/*
 * Shows an element when the bound bool is false and collapses it when the bool is true.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace ZugferdAddIn.UI.Core
{
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b)
                return b ? Visibility.Collapsed : Visibility.Visible;

            // Null and non-bool values also collapse the element.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converting back throws, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
