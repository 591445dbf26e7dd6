/*
 * Picks the text for the game's current language from a set of per-language values, falling back
 * to the first entry. For example, entries [English, Russian] with French current give the English
 * value, because it comes first.
 */
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity.Localization;

namespace Assets.Scripts.Shared
{
    public static class LangValueExtensions
    {
        public static string LocalizedValue(this LangValue[] langValues)
        {
            if (langValues == null || langValues.Length == 0)
            {
                return string.Empty;
            }
            var current = langValues.FirstOrDefault(t=>t.Language == GameSettings.CurrentLanguage);
            if (current != null)
            {
                return current.Value;
            }
            return langValues[0].Value;
        }
    }
}
