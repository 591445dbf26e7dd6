/*
 * Describes the bow girl's rain-of-arrows skill card. GetDamage gives a per-level damage, and
 * FormatDescription inserts it into the localized text. The AP cost is 2.
 */
namespace StormTypes.Entities.SkillShared.BowGirl
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Rain of Arrows,
	/// I am using:
	/// - 2 ед. ОД, 
	/// - наношу урон (от 12-28 на 10 лвл)
	/// </summary>
	public sealed class RainOfArrowsShared : SharedSkillBlock
	{
		public static int GetDamage(int skillLevel)
		{
			var damageFromLevel = new Dictionary<int, int>
			{
				{1, 12},
				{2, 13},
				{3, 14},
				{4, 16},
				{5, 18},
				{6, 20},
				{7, 22},
				{8, 24},
				{9, 26},
				{10, 28}
			};

			// Damage goes 12, 13, 14, then rises in steps of 2 to 28 at level 10. Any other level
			// gives 1.
			return damageFromLevel.ContainsKey(skillLevel) ? damageFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// Only {0} is filled; at level 5 it is 18.
			return string.Format(StringList.GetString("bow.girl.rain.of.arrows.description", lng),GetDamage(d.SkillLevel));
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.rain.of.arrows");

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.RainOfArrows;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;
	}
}
