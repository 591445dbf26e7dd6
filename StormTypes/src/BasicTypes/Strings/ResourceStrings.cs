/*
 * Provides localized names for StormResource values in the same way as FragmentStrings: literal
 * Russian and English tables, plus a LocalizationBlock built from StringList lookups for English,
 * Russian and French when the type initializes.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities;
using StormTypes.Entities.Characters;

namespace StormTypes.BasicTypes.Strings
{
	public static class ResourceStrings
	{
		/// <summary>
		/// Invalid gets a real entry under the "missing" key, so ToLocalizedString returns
		/// translated text for it rather than the enum name.
		/// </summary>
		private static Dictionary<StormResource, string> Translations(StormSystemLanguage lng)
		{
			return new Dictionary<StormResource, string>
			{
				{ StormResource.Invalid, StringList.GetString("missing", lng) },
				{ StormResource.Cloth, StringList.GetString("cloth", lng) },
				{ StormResource.Iron, StringList.GetString("iron", lng) },
				{ StormResource.Leather, StringList.GetString("leather", lng) }
			};
		}
		public static readonly TranslationBlock<StormResource> LocalizationBlock;
		private static readonly Dictionary<StormResource, string> RuTranslations;
		private static readonly Dictionary<StormResource, string> EnTranslations;
		/// <summary>
		/// Static constructor that runs once, before the first access to LocalizationBlock.
		/// </summary>
		static ResourceStrings()
		{

			   RuTranslations= new Dictionary<StormResource, string>
			    {
				    {StormResource.Invalid, "Отсутствует"},
				    {StormResource.Cloth, "Ткань"},
				    {StormResource.Iron, "Железо"},
				    {StormResource.Leather, "Кожа"}
			    };
			   EnTranslations= new Dictionary<StormResource, string>
			    {
				    {StormResource.Invalid, "Missing"},
				    {StormResource.Cloth, "Cloth"},
				    {StormResource.Iron, "Iron"},
				    {StormResource.Leather, "Leather"}
			    };
			   // Each Translations call creates its own dictionary, so the three language maps
			   // share no state. A language outside these three falls back to English.
			   LocalizationBlock = new TranslationBlock<StormResource>
		            {
			            LanguagesMap = new Dictionary<StormSystemLanguage, TranslationValueMap<StormResource>>
			            {
				            {StormSystemLanguage.English, new TranslationValueMap<StormResource>(Translations(StormSystemLanguage.English))},
				            {StormSystemLanguage.Russian, new TranslationValueMap<StormResource>(Translations(StormSystemLanguage.Russian))},
				            {StormSystemLanguage.French, new TranslationValueMap<StormResource>(Translations(StormSystemLanguage.French))}
			            }
		            };
			}
	}
}
