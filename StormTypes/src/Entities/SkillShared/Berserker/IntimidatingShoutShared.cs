/*
 * Describes the intimidating-shout skill card. The debuff value comes from a formula on the level
 * rather than from a table. The localized text receives a line break, that value and the debuff
 * duration.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Устрашающий крик
	/// </summary>
	public sealed class IntimidatingShoutShared : SharedSkillBlock
	{
		public const int TurnsToDebuff = 1;

		public static int GetDamageToDebuff(int level)
		{
			// Linear formula: level 1 gives 4 and level 10 gives 13. There is no range check, so
			// level 0 gives 3, level 11 gives 14, and negative levels lower the result further.
			return 3 + level;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// The line break comes first here, as argument 0, with the value at 1 and the turns at
			// 2.
			return string.Format(StringList.GetString("berserker.intimidating.shout.description", lng), Environment.NewLine, GetDamageToDebuff(d.SkillLevel), TurnsToDebuff);
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.intimidating.shout");

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.IntimidatingShout;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

	}
}
