/*
 * Wraps a value-to-text dictionary; the constructor keeps the given reference, so later changes to
 * that dictionary show through ValueMap.
 */
using System.Collections.Generic;

namespace StormTypes.BasicTypes.Strings
{
	public class TranslationValueMap<T>
	{
		public readonly Dictionary<T, string> ValueMap;

		public TranslationValueMap(Dictionary<T, string> valueMap)
		{
			ValueMap = valueMap;
		}
	}
}
