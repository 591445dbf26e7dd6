/*
 * Describes the daggers-of-night skill card. GetPoisionValue maps a skill level to a poison
 * amount, and FormatDescription passes that amount along with TurnsToStay into the localized
 * template. The properties set an AP cost of 3 and the owning assassin.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Кинжалы ночи,
	/// I am using:
	/// - 3 ед. ОД,
	/// - 2 атаки,
	/// - яд 6-16 (на прокачку 10го уровня)
	/// </summary>
	public sealed class DaggersOfNightShared : SharedSkillBlock
	{
		/// <summary>
		/// Effect duration in turns, given to the template as argument 1.
		/// </summary>
		public const int TurnsToStay = 3;
		public const int HitsToPerform = 2;

		public static int GetPoisionValue(int skillLevel)
		{
			var poisonFromLevel = new Dictionary<int, int>
					{
						{1, 6},
						{2, 7},
						{3, 8},
						{4, 9},
						{5, 10},
						{6, 11},
						{7, 12},
						{8, 13},
						{9, 14},
						{10, 16}
					};

			// Poison rises by 1 per level, from 6 at level 1 to 14 at level 9, then jumps by 2 to
			// 16 at level 10. Other levels give 1.
			return poisonFromLevel.ContainsKey(skillLevel) ? poisonFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var poisionValue =GetPoisionValue(d.SkillLevel);
			// Argument 0 is the poison amount and argument 1 the turn count; at level 3 the text
			// gets 8 and 3.
			return string.Format(StringList.GetString("assasin.daggers.of.night.description", lng),
				poisionValue,
				TurnsToStay);
		}

		public override int ApCost { get; protected set; } = 3;
		public override StormSkill Anchor { get; protected set; } = StormSkill.DaggersOfNight;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.daggers.of.night");
	}
}
