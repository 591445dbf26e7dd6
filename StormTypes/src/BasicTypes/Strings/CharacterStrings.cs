/*
 * Maps each StormCharacter to a display name in three forms: a dictionary built per call from
 * StringList lookups for a requested language, and two fixed tables with literal English and
 * Russian text. Translations.ToLocalizedString goes through the per-call, language-keyed
 * dictionary. All three cover the same thirteen characters.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Misc;
using StormTypes.Entities;
using StormTypes.Entities.Characters;

namespace StormTypes.BasicTypes.Strings
{
	public static class CharacterStrings
	{
		/// <summary>
		/// Builds a fresh dictionary on every call, running thirteen StringList.GetString lookups
		/// with the given language, so a caller that needs one name pays for the whole table. The
		/// three rogue variants have distinct keys, so each language can give them different texts.
		/// </summary>
		public static Dictionary<StormCharacter, string> UnitTranslations(StormSystemLanguage lng)
		{
			return new Dictionary<StormCharacter, string>
			{
				{ StormCharacter.AttarianBowgirl, StringList.GetString("bowgirl", lng) },
				{ StormCharacter.AzgarBerserker, StringList.GetString("berserker", lng) },
				{ StormCharacter.TuanIronclad, StringList.GetString("ironclad", lng) },
				{ StormCharacter.AzgarSlinger, StringList.GetString("slinger", lng) },
				{ StormCharacter.BlackBear, StringList.GetString("black.bear", lng) },
				{ StormCharacter.AxeRogue, StringList.GetString("axe.rogue", lng) },
				{ StormCharacter.KnifesRogue, StringList.GetString("knifes.rogue", lng) },
				{ StormCharacter.CoubeRogue, StringList.GetString("coube.rogue", lng) },
				{ StormCharacter.TorionShieldBearer, StringList.GetString("shield.bearer", lng) },
				{ StormCharacter.IshmarGladiator, StringList.GetString("gladiator", lng) },
				{ StormCharacter.TorionCrusher, StringList.GetString("crusher", lng) },
				{ StormCharacter.TorionArbalester, StringList.GetString("arbalester", lng) },
				{ StormCharacter.AssasinNishad, StringList.GetString("assasin", lng) }
			};
		}
		/// <summary>
		/// Literal English names. The three rogue variants all map to "Rogue", which is allowed
		/// because only keys must be unique. A repeated key would make the collection initializer's
		/// Add throw while the class initializes.
		/// </summary>
		public static readonly Dictionary<StormCharacter, string> enUnitTranslations = new Dictionary<StormCharacter, string>
		{
			{ StormCharacter.AttarianBowgirl, "Bowgirl" },
			{ StormCharacter.AzgarBerserker, "Berserker" },
			{ StormCharacter.TuanIronclad, "Ironclad" },
			{ StormCharacter.AzgarSlinger, "Slinger" },
			{ StormCharacter.BlackBear, "Black Bear" },
			{ StormCharacter.AxeRogue, "Rogue" },
			{ StormCharacter.KnifesRogue, "Rogue" },
			{ StormCharacter.CoubeRogue, "Rogue" },
			{ StormCharacter.TorionShieldBearer, "ShieldBearer" },
			{ StormCharacter.IshmarGladiator, "Gladiator" },
			{ StormCharacter.TorionCrusher, "Crusher" },
			{ StormCharacter.TorionArbalester, "Arbalester" },
			{ StormCharacter.AssasinNishad, "Assasin" }
		};
		/// <summary>
		/// Russian counterpart with the same thirteen keys. They are listed in a slightly different
		/// order, which has no effect on lookups.
		/// </summary>
		public static readonly Dictionary<StormCharacter, string> ruUnitTranslations = new Dictionary<StormCharacter, string>
		{
			{ StormCharacter.AttarianBowgirl, "Лучница" },
			{ StormCharacter.AzgarBerserker, "Берсерк" },
			{ StormCharacter.TuanIronclad, "Броненосец" },
			{ StormCharacter.AzgarSlinger, "Пращник" },
			{ StormCharacter.BlackBear, "Медведь" },
			{ StormCharacter.AxeRogue, "Бандит" },
			{ StormCharacter.CoubeRogue, "Бандит" },
			{ StormCharacter.KnifesRogue, "Бандит" },
			{ StormCharacter.TorionShieldBearer, "Стена" },
			{ StormCharacter.IshmarGladiator, "Гладиатор" },
			{ StormCharacter.TorionCrusher, "Крушитель" },
			{ StormCharacter.TorionArbalester, "Арбалетчик" },
			{ StormCharacter.AssasinNishad, "Убийца" }
		};
	}
}
