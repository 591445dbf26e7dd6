/*
 * Describes the stealth skill card. GetDamage looks up a value for the skill level, and
 * FormatDescription inserts that value into the localized description text. The properties fix an
 * AP cost of 2, the stealth anchor and the assassin owner.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System.Collections.Generic;
	using System.Text;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;


	/// <summary>
	/// Skill - Маскировка,
	/// I am using:
	/// - 2 ед. ОД,
	/// - урон от 8 до 20 (в зависимости от прокачки)
	/// </summary>
	public sealed class StealthShared : SharedSkillBlock
	{
		/// <summary>
		/// Duration in turns, exposed as a public constant; FormatDescription does not pass it to
		/// the template.
		/// </summary>
		public const int TurnsToStay = 1;
		public static int GetDamage(int skillLevel)
		{
			var attackPointsFromSkillLvl = new Dictionary<int, int>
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

			// Values run 8 to 14 in steps of 1, then 16, 18 and 20, matching the slander table. A
			// level outside 1 to 10 gives 1.
			return attackPointsFromSkillLvl.ContainsKey(skillLevel) ? attackPointsFromSkillLvl[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// The lookup builds its table anew on every call, then the single value becomes
			// argument 0; level 9 gives 18.
			var damage = GetDamage(d.SkillLevel);
			return string.Format(StringList.GetString("assasin.stealth.description", lng), damage);
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Stealth;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.stealth");
	}
}
