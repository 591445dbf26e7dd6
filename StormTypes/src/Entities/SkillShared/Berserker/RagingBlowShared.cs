/*
 * Describes the raging-blow skill card with three level tables: base damage, a health threshold
 * and a bonus damage. FormatDescription looks up all three for the same level and passes them to
 * the localized text in the order damage, threshold, bonus. Each table covers levels 1 to 10 and
 * returns 1 for any other level, so one out-of-range level turns all three values into 1.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Яростный удар,
	/// I am using:
	/// - 2 очка ОД
	/// - наношу удар в 18-42 урона
	/// - если здоровье наложившего способность не ниже порога 40-90 (до 10 уровня прокачки)
	/// то наношу дополнительно еще 30-74 урона
	/// </summary>
	public sealed class RagingBlowShared : SharedSkillBlock
	{
		public static int GetMinHealthForBonusDamage(int level)
		{
			var minHealthToGetBonusFromLvl = new Dictionary<int, int>
			{
				{ 1, 40 },
				{ 2, 42 },
				{ 3, 46 },
				{ 4, 50 },
				{ 5, 55 },
				{ 6, 60 },
				{ 7, 66 },
				{ 8, 74 },
				{ 9, 82 },
				{ 10, 90 }
			};
			// Threshold rises in uneven steps: 40, 42, 46, then 50 at level 4, 55, 60, 66, 74, 82,
			// and 90 at level 10.
			return minHealthToGetBonusFromLvl.ContainsKey(level) ? minHealthToGetBonusFromLvl[level] : 1;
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
			// Base damage starts at 18 and rises by 2 to 30 at level 7, then by 4 to 42 at level
			// 10.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public static int GetBonusDamageFrom(int level)
		{
			var damageFromLvl = new Dictionary<int, int>
			{
				{ 1, 30 },
				{ 2, 34 },
				{ 3, 38 },
				{ 4, 42 },
				{ 5, 46 },
				{ 6, 50 },
				{ 7, 55 },
				{ 8, 60 },
				{ 9, 66 },
				{ 10, 74 }
			};
			// Bonus damage runs from 30 at level 1 to 74 at level 10, in steps of 4, then 5, 5, 6
			// and 8.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
				// At level 5 the template gets 26 as {0}, 55 as {1} and 46 as {2}.
				return string.Format(StringList.GetString("berserker.raging.blow.description", lng), GetSkillDamageFrom(d.SkillLevel), GetMinHealthForBonusDamage(d.SkillLevel), GetBonusDamageFrom(d.SkillLevel));
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.RagingBlow;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.raging.blow");
	}
}
