/*
 * Describes the knife-fight skill card. GetHealthBonus gives a per-level value, and
 * FormatDescription shows it together with the ParryTurns duration in the localized text. The AP
 * cost is 2.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Схватка ножами,
	/// I am using:
	/// - 2 ед. ОД,
	/// - защита в 14-34 урона (до 10 уровня)
	/// - навык действует 1 ход
	/// </summary>
	public sealed class KnifeFightShared : SharedSkillBlock
	{
		public const int ApPoints = 1;
		/// <summary>
		/// Turns the parry lasts, passed as argument 1 of the template.
		/// </summary>
		public const int ParryTurns = 1;


		public static int GetHealthBonus(int level)
		{
			var damageFromSkillLvl = new Dictionary<int, int>
			{
				{1, 14},
				{2, 16},
				{3, 18},
				{4, 20},
				{5, 22},
				{6, 24},
				{7, 26},
				{8, 28},
				{9, 30},
				{10, 34}
			};
			// Values start at 14 and rise by 2 per level to 30 at level 9, then reach 34 at level
			// 10. Any level outside the table, such as 0 or 11, yields 1.
			return damageFromSkillLvl.ContainsKey(level) ? damageFromSkillLvl[level] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var bonus = GetHealthBonus(d.SkillLevel);

			// The template takes the bonus as {0} and the turn count as {1}; level 2 gives 16 and
			// 1.
			return string.Format(StringList.GetString("assasin.knife.fight.description", lng), bonus, ParryTurns);
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.KnifeFight;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.knife.fight");
	}
}
