/*
 * Describes the shadow-step skill card. A level table gives a bonus damage value.
 * FormatDescription builds the localized text from that value, the buff length, a line break and
 * the ApPoints constant, in that order.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System;
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Тень,
	/// I am using:
	/// - 2 ед. ОД
	/// - бонус к урону 4-13 в течение 2 ходов
	/// </summary>
	public sealed class ShadowStepShared : SharedSkillBlock
	{
		/// <summary>
		/// Action-point figure shown as argument 3 of the description. It is separate from ApCost,
		/// which is 2.
		/// </summary>
		public const int ApPoints = 1;
		/// <summary>
		/// Buff length in turns, argument 1 of the template.
		/// </summary>
		public const int BuffTurns = 2;

		public static int GetBonusDamage(int skillLevel)
		{
			var damageFromLevel = new Dictionary<int, int>
			{
				{1, 4},
				{2, 5},
				{3, 6},
				{4, 7},
				{5, 8},
				{6, 9},
				{7, 10},
				{8, 11},
				{9, 12},
				{10, 13}
			};

			// Bonus rises one point per level from 4 to 13, so level 6 gives 9. A level missing
			// from the table returns 1.
			return damageFromLevel.ContainsKey(skillLevel) ? damageFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var damage = GetBonusDamage(d.SkillLevel);
			return string.Format(StringList.GetString("assasin.shadowstep.description", lng),
				damage,
				BuffTurns,
				Environment.NewLine,
				ApPoints);
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.ShadowStep;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.shadowstep");
	}
}
