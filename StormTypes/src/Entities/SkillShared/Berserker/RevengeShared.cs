/*
 * Describes the revenge skill card. Two level tables give a main damage and a bonus damage, and
 * FormatDescription hands both to the localized template. Both tables accept levels 1 to 10 and
 * return 1 for anything else. The AP cost is 2.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Месть,
	/// I am using:
	/// - 2 очка ОД
	/// - наношу 18-42 урона противнику (до 10 уровня прокачки)
	/// - удар в 12-28 урона дополнительно
	/// </summary>
	public sealed class RevengeShared : SharedSkillBlock
	{
	
		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// Main damage is argument 0 and bonus damage argument 1; at level 4 they are 24 and
			// 16.
			return string.Format(StringList.GetString("berserker.revenge.description", lng), GetSkillDamageFrom(d.SkillLevel), GetBonusDamageFrom(d.SkillLevel));
		}

		public static int GetSkillDamageFrom(int level)
		{
			var damageFromLvl = new Dictionary<int, int>
			{
				{ 1, 18 },
				{ 2, 20 },
				{ 3, 22 },
				{ 4, 24 },
				{ 5, 26 },
				{ 6, 28 },
				{ 7, 30 },
				{ 8, 34 },
				{ 9, 38 },
				{ 10, 42 }
			};
			// Main damage starts at 18 and rises by 2 to 30 at level 7, then by 4 to 42, the same
			// values as the raging-blow base damage.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public static int GetBonusDamageFrom(int level)
		{
			var damageFromLvl = new Dictionary<int, int>()
			{
				{1,12},
				{2,13},
				{3,14},
				{4,16},
				{5,18},
				{6,20},
				{7,22},
				{8,24},
				{9,26},
				{10,28}
			};
			// Bonus climbs by 1 up to 14 at level 3, then by 2 up to 28 at level 10.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Revenge;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.revenge");
	}
}
