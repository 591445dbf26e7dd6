/*
 * Describes the shot-in-the-shoulder skill card. GetDamage gives a damage value per level, and
 * FormatDescription fills the localized text with that damage and the InjuryTurns duration. The AP
 * cost is 2, and the bow girl is the owner.
 */
namespace StormTypes.Entities.SkillShared.BowGirl
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Выстрел в плечо,
	/// I am using:
	/// - 2 ед. ОД, 
	/// - наношу урон (от 14-34 урона до 10й уровень)
	/// </summary>
	public sealed class ShotInTheShoulderShared : SharedSkillBlock
	{
		/// <summary>
		/// Injury duration in turns, argument 1 of the template.
		/// </summary>
		public const int InjuryTurns = 1;

		public static int GetDamage(int skillLevel)
		{
			var damageFromLevel = new Dictionary<int, int>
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

			// Damage starts at 14 and rises by 2 to 30 at level 9, then reaches 34 at level 10.
			// Other levels give 1.
			return damageFromLevel.ContainsKey(skillLevel) ? damageFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
				// At level 9 the template receives 30 as {0} and 1 as {1}.
				return string.Format(StringList.GetString("bow.girl.shot.in.the.shoulder.description", lng),
				GetDamage(d.SkillLevel),
				InjuryTurns);
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.shot.in.the.shoulder");
		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.ShotInTheShoulder;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;
	}
}
