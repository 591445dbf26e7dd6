/*
 * Resolves a value to text for a language through a per-language map, falling back first to the
 * English map and then to the value's own ToString.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.BasicTypes.Strings
{
	public class TranslationBlock<T>
	{
		public Dictionary<StormSystemLanguage, TranslationValueMap<T>> LanguagesMap = new Dictionary<StormSystemLanguage, TranslationValueMap<T>>();
		public TranslationValueMap<T> GetTranslationsFor(StormSystemLanguage lang)
		{
			if (LanguagesMap.ContainsKey(lang))
			return LanguagesMap[lang];
			// If English is also absent, this indexer throws KeyNotFoundException.
			return LanguagesMap[StormSystemLanguage.English];
		}
		public string ToLocalizedString(T t, StormSystemLanguage lng)
		{
			var map = GetTranslationsFor(lng);
			if (map.ValueMap.ContainsKey(t))
				return map.ValueMap[t];
			return t.ToString();
		}
	}
}
