/*
 * Serves localized strings by code from a process-wide table that SetCodeList installs in a lazily
 * created single instance. Lookups fall back to the code itself: a missing code yields a table
 * mapping English, Russian and French to the code, and a missing language yields the code. The
 * params overloads run string.Format over the found text with the given values. GetResString and
 * GetResByte expose the bytes in Resource.StringList, as UTF-8 text or raw.
 */
using System.Collections.Generic;
using System.Text;
using StormTypes.BasicTypes.Strings;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.Entities
{
    public class StringList
    {
        private static StringList _instance = null;

        private Dictionary<string, LanguageToStringTable> _codeList = new Dictionary<string, LanguageToStringTable>();

        private StringList()
        {
        }

        private static StringList getInsstance()
        {
            if (_instance == null)
            {
                _instance = new StringList();
            }
            return _instance;
        }

        public static void SetCodeList(Dictionary<string, LanguageToStringTable> codes)
        {
            // Replaces the whole table; the dictionary is kept by reference, so later changes by
            // the caller show up in lookups.
            getInsstance()._codeList = codes;
        }

        public static string GetResString()
        { 
            return Encoding.UTF8.GetString(Resource.StringList);
        }
        public static byte[] GetResByte()
        {
            return Resource.StringList;
        }

        public static string GetString(string code, StormSystemLanguage lng)
        {
            var table = GetStringTable(code);
            string result;

            // Example: if code "Hello" is absent, the fallback table is used and this returns
            // "Hello" for every language.
            return table.TryGetValue(lng, out result) ? result : code;
        }

        public static string GetString(string code, StormSystemLanguage lng, params object[] values)
        {
            var table = GetStringTable(code);
            string str;
            str = table.TryGetValue(lng, out var result) ? result : code;

            // The code fallback is formatted too, so a code holding braces that are not valid
            // placeholders, such as "{x}", makes string.Format throw FormatException.
            return string.Format(str, values);
        }

        public static LanguageToStringTable GetStringTable(string code, params object[] values)
        {
            // With no extra arguments this binds to the single-argument overload below, not back
            // to this params one.
            var table = GetStringTable(code);
            // A found non-empty table is copied with each entry formatted, leaving the stored
            // table unchanged; an empty stored table yields the unformatted fallback below.
            if (table.Count != 0)
            {
                var formattedTable = new LanguageToStringTable();

                foreach (var pair in table)
                {
                    formattedTable[pair.Key] = string.Format(pair.Value, values);
                }

                return formattedTable;
            }

            return new LanguageToStringTable()
                       {
                           { StormSystemLanguage.English, code },
                           { StormSystemLanguage.Russian, code },
                           { StormSystemLanguage.French, code }
                       };
        }

        public static LanguageToStringTable GetStringTable(string code)
        {
            LanguageToStringTable result;
            // Creates the shared instance on first use; a missing code gets a fresh three-language
            // fallback table that is not stored.
            if (!getInsstance()._codeList.TryGetValue(code, out result))
            {
                result = new LanguageToStringTable();
                result.Add(StormSystemLanguage.English, code);
                result.Add(StormSystemLanguage.Russian, code);
                result.Add(StormSystemLanguage.French, code);
            }
            return result;
        }
    }
}
