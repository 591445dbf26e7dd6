/*
 * Provides localized names for item fragments. The static constructor fills two private literal
 * tables, Russian and English, by formatting a shared prefix word with a per-item suffix. It then
 * builds LocalizationBlock, whose per-language maps come from StringList lookups for English,
 * Russian and French. LocalizationBlock is the public way in: other languages fall back to the
 * English map, and fragments with no entry fall back to their enum name.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;

namespace StormTypes.BasicTypes.Strings
{
	public static class FragmentStrings
	{
		/// <summary>
		/// Runs nine StringList lookups with keys of the form "fragment.&lt;item&gt;". The static
		/// constructor calls it once for each language.
		/// </summary>
		private static Dictionary<ItemFragment, string> Translations(StormSystemLanguage lng)
		{
			return new Dictionary<ItemFragment, string>
			{
				{ ItemFragment.Shield, StringList.GetString("fragment.shield", lng) },
				{ ItemFragment.BigShield, StringList.GetString("fragment.big.shield", lng) },
				{ ItemFragment.Axe, StringList.GetString("fragment.axe", lng) },
				{ ItemFragment.Blade, StringList.GetString("fragment.blade", lng) },
				{ ItemFragment.Bow, StringList.GetString("fragment.bow", lng) },
				{ ItemFragment.Bullet, StringList.GetString("fragment.bullet", lng) },
				{ ItemFragment.Crossbow, StringList.GetString("fragment.crossbow", lng) },
				{ ItemFragment.Hammer, StringList.GetString("fragment.hammer", lng) },
				{ ItemFragment.Knife, StringList.GetString("fragment.knife", lng) }
			};
		}
		/// <summary>
		/// The reference is read-only and is assigned in the static constructor, but the block
		/// itself and its public LanguagesMap field can still be changed.
		/// </summary>
		public static readonly TranslationBlock<ItemFragment> LocalizationBlock;
		private const string RuFragment = "Фрагмент";
		private static readonly Dictionary<ItemFragment, string> RuFragmentTranslations;
		private const string EnFragment = "Fragment";
		private static readonly Dictionary<ItemFragment, string> EnFragmentTranslations;
		/// <summary>
		/// Runs once, before the first use of any static member, so every field is set before it
		/// can be read.
		/// </summary>
		static FragmentStrings()
		{
			   RuFragmentTranslations= new Dictionary<ItemFragment, string>
			    {
				    { ItemFragment.Shield, string.Format("{0} щита", RuFragment) },
				    { ItemFragment.BigShield, string.Format("{0} большого щита", RuFragment) },
				    { ItemFragment.Axe, string.Format("{0} топора", RuFragment) },
				    { ItemFragment.Blade, string.Format("{0} меча", RuFragment) },
				    { ItemFragment.Bow, string.Format("{0} лука", RuFragment) },
				    { ItemFragment.Bullet, string.Format("{0} пули", RuFragment) },
				    { ItemFragment.Crossbow, string.Format("{0} арбалета", RuFragment) },
				    { ItemFragment.Hammer, string.Format("{0} молота", RuFragment) },
				    { ItemFragment.Knife, string.Format("{0} ножа", RuFragment) },

			    };
			   // Every entry follows one pattern: for Shield, string.Format("{0} shield",
			   // "Fragment") gives "Fragment shield".
			   EnFragmentTranslations= new Dictionary<ItemFragment, string>
			{
				{ ItemFragment.Shield, string.Format("{0} shield", EnFragment) },
				{ ItemFragment.BigShield, string.Format("{0} big shield", EnFragment) },
				{ ItemFragment.Axe, string.Format("{0} axe", EnFragment) },
				{ ItemFragment.Blade, string.Format("{0} blade", EnFragment) },
				{ ItemFragment.Bow, string.Format("{0} bow", EnFragment) },
				{ ItemFragment.Bullet, string.Format("{0} bullet", EnFragment) },
				{ ItemFragment.Crossbow, string.Format("{0} crossbow", EnFragment) },
				{ ItemFragment.Hammer, string.Format("{0} hammer", EnFragment) },
				{ ItemFragment.Knife, string.Format("{0} knife", EnFragment) },

			};
			   // The StringList results are captured here once. A later language change does not
			   // rebuild these maps, and a language other than these three resolves to the English
			   // map through GetTranslationsFor.
			   LocalizationBlock = new TranslationBlock<ItemFragment>
		            {
			            LanguagesMap = new Dictionary<StormSystemLanguage, TranslationValueMap<ItemFragment>>
			            {
				            {StormSystemLanguage.English, new TranslationValueMap<ItemFragment>(Translations(StormSystemLanguage.English))},
				            {StormSystemLanguage.Russian, new TranslationValueMap<ItemFragment>(Translations(StormSystemLanguage.Russian))},
				            {StormSystemLanguage.French, new TranslationValueMap<ItemFragment>(Translations(StormSystemLanguage.French))}
			            }
		            };
		}
	}
}
