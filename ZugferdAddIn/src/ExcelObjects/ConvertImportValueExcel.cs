using System;

namespace ZugferdAddIn;

public static class ConvertImportValueExcel
{
    public static object ConvertValue(object? value, Type targetType)
    {
        // Null, DBNull and blank text give default(T) for non-nullable value types (0, false, the
        // enum's zero) and null for reference and Nullable types.
        if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value?.ToString()))
            return targetType.IsValueType && Nullable.GetUnderlyingType(targetType) == null
                ? Activator.CreateInstance(targetType)
                : null;


        var underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;

        // Prüfen, ob es die Guid-Type ist.
        if (underlying == typeof(Guid))
        {
            // Wenn der Wert ein String ist, parse ihn in ein Guid
            return Guid.Parse(value.ToString());
        }

        // If neither attempt succeeds, execution falls through to Convert.ChangeType, which can
        // throw for unparsable text.
        if (underlying == typeof(DateTime))
        {
            // 1st: try OLE-Datum (z.B. double)
            if (value is double d)
                return DateTime.FromOADate(d);

            // 2nd: try normal DateTime-Parsing
            if (DateTime.TryParse(value.ToString(), out var dt))
                return dt;
        }

        if (underlying == typeof(decimal))
        {
            return Convert.ToDecimal(value);
        }

        // Enum: Werte, die als double kommen, über ihren Zahlenwert umwandeln, Text über Namen oder Zahl
        if (underlying.IsEnum)
        {
            // Falls der Wert als double kommt (wie häufig bei Excel-Zellen)
            if (value is double dbl)
            {
                // Convert.ToInt32 rounds half to even, so 2.5 becomes 2. Numbers that are not
                // defined in the enum still produce an enum value.
                return Enum.ToObject(underlying, Convert.ToInt32(dbl));
            }
            // Accepts a member name (case-sensitive) or a numeric string, and throws otherwise.
            return Enum.Parse(underlying, value.ToString());
        }


        return Convert.ChangeType(value, underlying);
    }
}
