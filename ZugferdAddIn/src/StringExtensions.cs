/*
 * Cuts a fixed-width field out of a string and trims it.
 */
namespace ZugferdAddIn;

public static class StringExtensions
{
    public static string GetFixedText(this string text, int start, int length)
    {
        // A start at or past the end yields empty.
        if (string.IsNullOrEmpty(text) || text.Length <= start)
        {
            return string.Empty;
        }

        // For example, "ABCDEF" with start 4 and length 5 takes min(5,2)=2 characters and gives
        // "EF".
        int remainingLength = Math.Min(length, text.Length - start);
        return text.Substring(start, remainingLength).Trim();
    }
}
