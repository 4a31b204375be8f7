/*
 * Resets each writable public property of an object to its default: null for reference and
 * nullable types, a default instance for other value types.
 */
using System.Reflection;

namespace ZugferdAddIn;

public static class ObjectResetter
{
    public static void ResetObject(object obj)
    {
        if (obj == null) return;

        PropertyInfo[] properties = obj.GetType().GetProperties();
        foreach (PropertyInfo property in properties)
        {
            if (property.CanWrite)
            {
                // For example, int becomes 0, int? becomes null and string becomes null.
                object defaultValue = property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null
                    ? Activator.CreateInstance(property.PropertyType)
                    : null;
                property.SetValue(obj, defaultValue);
            }
        }
    }
}
