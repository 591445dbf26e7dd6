/*
 * Describes the in-for-the-kill skill card with two level tables, one for damage and one for a
 * health value, both keyed by skill level 1 to 10. FormatDescription reads both tables for the
 * same level and hands the two values to the localized template around a line break. The AP cost
 * is 3.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System;
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - In For The Kill,
	/// I am using:
	/// - 3 ед. ОД,
	/// - наношу 16-38 урона (до 10 уровня улучшения скилла)
	/// </summary>
	public sealed class InForTheKillShared : SharedSkillBlock
	{
		/// <summary>
		/// Health value by level runs from 30 at level 1 to 74 at level 10. Steps grow near the
		/// top: 4 through level 6, then 5, 5, 6 and 8. Outside 1 to 10 it returns 1.
		/// </summary>
		public static int GetMinHealthValue(int skillLevel)
		{
			var damageFromLevelDictionary = new Dictionary<int, int>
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

			return damageFromLevelDictionary.ContainsKey(skillLevel) ? damageFromLevelDictionary[skillLevel] : 1;
		}

		public static int GetDamage(int skillLevel)
		{
			var damageFromLevelDictionary = new Dictionary<int, int>
			{
				{ 1, 16 },
				{ 2, 18 },
				{ 3, 20 },
				{ 4, 22 },
				{ 5, 24 },
				{ 6, 26 },
				{ 7, 28 },
				{ 8, 30 },
				{ 9, 34 },
				{ 10, 38 }
			};

			// Damage steps by 2 from 16 up to 30 at level 8, then by 4 up to 38. Unknown levels
			// give 1.
			return damageFromLevelDictionary.ContainsKey(skillLevel) ? damageFromLevelDictionary[skillLevel] : 1;
		}


		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var hp = GetMinHealthValue(d.SkillLevel);
			var damage = GetDamage(d.SkillLevel);
			// Note the order: damage is argument 0, the line break 1 and the health value 2, even
			// though the health value is computed first. At level 7 the text gets 28 and 55.
			return string.Format(StringList.GetString("assasin.in.for.the.kill.description", lng), damage, Environment.NewLine, hp);
		}

		public override int ApCost { get; protected set; } = 3;
		public override StormSkill Anchor { get; protected set; } = StormSkill.InForTheKill;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.in.for.the.kill");
	}
}
