/*
 * Returns the text of a DescriptionAttribute on an enum member, falling back to the member's name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace ZugferdAddIn.UI.Core
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            // A value that names no single field, such as an undefined number or a combined flags
            // value, yields an empty string.
            if (fi == null) return string.Empty;

            var attribute = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;

            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
