/*
 * Describes the slander skill card. GetExtraDamage maps a skill level to extra damage, and
 * FormatDescription places that value as the only argument of the localized text. The AP cost is
 * 2.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Клевета,
	/// I am using:
	/// - 2 ед. ОД,
	/// - наношу 8-20 урона (до 10 уровня)
	/// </summary>
	public sealed class SlanderShared : SharedSkillBlock
	{
		public static int GetExtraDamage(int skillLevel)
		{
			var extraDamageFromLevel = new Dictionary<int, int>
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
			// Extra damage grows by 1 from 8 up to 14 at level 7, then by 2 up to 20 at level 10,
			// so level 8 gives 16. Outside 1 to 10 the result is 1.
			return extraDamageFromLevel.ContainsKey(skillLevel) ? extraDamageFromLevel[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var damage = GetExtraDamage(d.SkillLevel);
			// Only {0} is supplied, so the template must not use a higher index.
			return string.Format(StringList.GetString("assasin.slander.description", lng), damage);
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Slander;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.slander");
	}
}
