using System;

namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whether value occurs in s, ignoring case; false when either is null.
        /// </summary>
        public static bool ContainsNoCase(this string s, string value)
        {
            return s != null && value != null && s.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool IsEqualsNoCaseOrdinal(this string s, string other)
        {
            return string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
