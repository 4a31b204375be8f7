/*
 * Reflection helpers for view models, plus a theme switcher and two lookups on VAT category
 * strings. The reset helpers write through property setters, so any change notification in those
 * setters runs as usual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ZugferdAddIn.UI.Core
{
    public static class ViewActions
    {
        public static void ResetAllValidationFlags(ObservableObject view)
        {
            var properties = view.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Only public, instance, writable bool properties are reset; one named, say,
            // AmountInvalid is set to false, while a read-only one is skipped.
            foreach (var prop in properties)
            {
                // Only if the property is a bool and ends with "Invalid"
                if (prop.PropertyType == typeof(bool) && prop.CanWrite && prop.Name.EndsWith("Invalid"))
                {
                    prop.SetValue(view, false);
                }
            }
        }

        public static void ChangeTheme(Window targetWindow, bool isDark)
        {
            if (targetWindow == null) return;

            string themeName = isDark ? "GlobalStylesDark" : "GlobalStylesLight";
            Uri resourceUri = new Uri($"/ZugferdAddIn;component/UI/Styles/{themeName}.xaml", UriKind.Relative);

            ResourceDictionary newTheme = new ResourceDictionary { Source = resourceUri };

            var dictionaries = targetWindow.Resources.MergedDictionaries;

            // Hitta och ersätt
            var oldTheme = dictionaries.FirstOrDefault(d => d.Source != null && d.Source.OriginalString.Contains("GlobalStyles"));
            // Only the first merged dictionary whose source contains "GlobalStyles" is removed.
            // The new theme is added at the end, where its keys take precedence over earlier
            // merged dictionaries.
            if (oldTheme != null)
                dictionaries.Remove(oldTheme);

            dictionaries.Add(newTheme);
        }

        public static void ResetMarkedProperties(ObservableObject view)
        {
            if (view == null) return;
            PropertyInfo[] properties = view.GetType().GetProperties();
            foreach (var prop in properties)
            {
                var attribute = Attribute.GetCustomAttribute(prop, typeof(ResetToDefaultAttribute)) as ResetToDefaultAttribute;
                if (attribute != null && prop.CanWrite)
                {
                    // The default value's type must fit the property, or SetValue throws.
                    prop.SetValue(view, attribute.DefaultValue);
                }
            }
        }

        public static decimal GetVATRateFromCategory(string input)
        {
            // Example: "19 %" gives the text "19" and the rate 19. Input without '%' makes
            // Substring throw, and text that does not parse under the current culture returns 0.
            int count = input.LastIndexOf('%');
            input = input.Substring(0, count).Trim();
            decimal.TryParse(input, out var result);
            return result;
        }

        /// <summary>
        /// Returns the key of the first entry whose value equals the input exactly.
        /// </summary>
        public static int GetVATCodeFromCategory(string input) => GeneralData.VATCategoryCodes.FirstOrDefault(x => x.Value == input).Key;
    }

    /// <summary>
    /// Marks a property with the value that ResetMarkedProperties assigns to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ResetToDefaultAttribute : Attribute
    {
        public object DefaultValue { get; }
        public ResetToDefaultAttribute(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }
    }
}
