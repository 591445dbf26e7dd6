/*
 * Holds one text in several languages, keyed by StormSystemLanguage, plus a cached Value that
 * callers read directly. SetAssociation adds or replaces a translation. SetDesiredLanguage copies
 * the chosen language, or English as fallback, into Value, while GetValue looks a language up
 * without touching Value.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.Entities
{
    public class LocalizableString
    {
        private Dictionary<StormSystemLanguage, string> _translations = new Dictionary<StormSystemLanguage, string>();
        public const StormSystemLanguage DefaultLanguage = StormSystemLanguage.English;

        public string Value = string.Empty;

        public void SetAssociation(string newValue, StormSystemLanguage valueLanguage = StormSystemLanguage.English)
        {
            _translations[valueLanguage] = newValue;
            // English text is copied into Value only while Value is empty, so the first English
            // association fills it and later ones wait for SetDesiredLanguage; other languages
            // never change Value here.
            if (valueLanguage == StormSystemLanguage.English && string.IsNullOrEmpty(Value))
            {
                SetDesiredLanguage(StormSystemLanguage.English);
            }
        }

        public string GetValue(StormSystemLanguage desiredLanguage = StormSystemLanguage.English)
        {
            if (_translations.ContainsKey(desiredLanguage)) return _translations[desiredLanguage];

            // Falls back to English; if English is also missing, as on a fresh instance, the
            // indexer throws KeyNotFoundException.
            return _translations[StormSystemLanguage.English];
        }

        public bool HasTranslations()
        {
            return _translations.Count > 0;
        }

        public void SetDesiredLanguage(StormSystemLanguage newLanguage)
        {
            var desiredLanguage = newLanguage;
            if (!_translations.ContainsKey(newLanguage))
                desiredLanguage = StormSystemLanguage.English;
            // If neither the requested language nor English has an entry, Value keeps its previous
            // text.
            if (_translations.ContainsKey(desiredLanguage))
                Value = _translations[desiredLanguage];
        }

        public void SetTranslations(Dictionary<StormSystemLanguage, string> transl)
        {
            // The caller's dictionary is stored by reference, not copied, and Value is not
            // refreshed until SetDesiredLanguage runs.
            _translations = transl;
        }

        public override string ToString()
        {
            return GetValue(StormSystemLanguage.English);
        }
    }
}
