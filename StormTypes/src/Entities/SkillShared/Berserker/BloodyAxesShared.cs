/*
 * Describes the bloody-axes skill card. GetSkillDamageFrom gives the damage for a level, and
 * FormatDescription fills the localized text with that damage and the wound duration. The AP cost
 * is 2.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Кровавый топор,
	/// I am using:
	/// - 2 ед. ОД,
	/// - бросок топора для нанесения урона 6-16 в противника
	/// </summary>
	public sealed class BloodyAxesShared : SharedSkillBlock
	{
		/// <summary>
		/// Wound duration in turns, argument 1 of the template.
		/// </summary>
		public const int WoundTurnsToStay = 1;

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			return string.Format(StringList.GetString("berserker.bloody.axes.description", lng), GetSkillDamageFrom(d.SkillLevel), WoundTurnsToStay);
		}

		public static int GetSkillDamageFrom(int level)
		{
			var damageFromLvl = new Dictionary<int, int>()
			{
				{1,6},
				{2,7},
				{3,8},
				{4,9},
				{5,10},
				{6,11},
				{7,12},
				{8,13},
				{9,14},
				{10,16}
			};
			// Damage goes from 6 to 14, one per level, then 16 at level 10. Levels not in the
			// table give 1. At level 3 the text gets 8 and 1.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.BloodyAxes;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.bloody.axes");
	}
}
