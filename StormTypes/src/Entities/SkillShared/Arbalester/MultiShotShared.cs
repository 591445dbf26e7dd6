/*
 * Describes the crossbow multi-shot skill card. GetBuffDamage turns a skill level into a bonus
 * value. FormatDescription fills the localized template with the shot count, a line break and that
 * bonus. The overridden properties fix the AP cost at 3, the skill anchor and the owning
 * character.
 */
namespace StormTypes.Entities.SkillShared.Arbalester
{
	using System;
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Multi Shot,
	/// I am using:
	/// - 3 ед. ОД, 
	/// - 3 выстрела
	/// - рейтинг атаки растет на 4-13
	/// </summary>
	public sealed class MultiShotShared : SharedSkillBlock
	{
		public const int BuffDamageTurns = 1;
		/// <summary>
		/// Shot count, passed as argument 0 of the description template.
		/// </summary>
		public const int MultiAttacks = 3;

		public static int GetBuffDamage(int skillLevel)
		{
			var damageFromLevelDictionary = new Dictionary<int, int>
			{
				{1,4},
				{2,5},
				{3,6},
				{4,7},
				{5,8},
				{6,9},
				{7,10},
				{8,11},
				{9,12},
				{10,13}
			};
			// Levels 1 to 10 give 4 through 13, one more per level, so level 4 gives 7. Any other
			// level, including 0, negatives or anything above 10, falls back to 1.
			return damageFromLevelDictionary.ContainsKey(skillLevel) ? damageFromLevelDictionary[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// Argument order matters: 0 is MultiAttacks, 1 is Environment.NewLine and 2 is the
			// level's bonus. The template must not refer to an index above 2, or string.Format
			// throws.
			return string.Format(StringList.GetString("arbalester.multi.shot.description", lng), MultiAttacks, Environment.NewLine, GetBuffDamage(d.SkillLevel));
		}

		public override int ApCost { get; protected set; } = 3;
		public override StormSkill Anchor { get; protected set; } = StormSkill.MultiShot;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("arbalester.multi.shot");
	}
}
