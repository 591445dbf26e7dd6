/*
 * A per-language string table whose ToString returns the stored text for a language, or
 * "Missing-Translation" when the language has no entry.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.BasicTypes.Strings
{
	public sealed class LanguageToStringTable : Dictionary<StormSystemLanguage, string>
	{
		public string ToString(StormSystemLanguage lng)
		{
			if (ContainsKey(lng))
				return this[lng];
			return "Missing-Translation";
		}
	}
} 
