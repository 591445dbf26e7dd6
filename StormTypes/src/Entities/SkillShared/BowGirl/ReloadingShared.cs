/*
 * Describes the reloading skill card. GetDamage maps a level to damage, and FormatDescription
 * inserts it into the localized text. AttackBuffTurns is kept as a separate public constant, and
 * the AP cost is 2.
 */
namespace StormTypes.Entities.SkillShared.BowGirl
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;


	/// <summary>
	/// Skill - Перезарядка,
	/// I am using:
	/// - 2 ед. ОД, 
	/// - наношу урон (от 8-20 урона до 10й уровень)
	/// </summary>
	public sealed class ReloadingShared : SharedSkillBlock
	{
		public const int AttackBuffTurns = 1;


		public static int GetDamage(int skillLevel)
		{
			var damageFromLevel = new Dictionary<int, int>
				{
					{1, 8},
					{2, 9},
					{3, 10},
					{4, 11},
					{5, 12},
					{6, 13},
					{7, 14},
					{8, 16},
					{9, 18},
					{10, 20}
				};

			// Damage goes from 8 to 14 by 1 per level, then 16, 18 and 20. Out-of-range levels
			// give 1.
			return damageFromLevel.ContainsKey(skillLevel) ? damageFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng )
		{
			// Only the damage is passed, as {0}; AttackBuffTurns does not appear in the text.
			return string.Format(StringList.GetString("bow.girl.reloading.description",lng),GetDamage(d.SkillLevel));
		}


		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.reloading");
		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Reloading;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;
	}
}
