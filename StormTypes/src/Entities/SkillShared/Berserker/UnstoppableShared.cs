/*
 * Describes the unstoppable skill card. GetSkillDamageFrom turns a level into damage, and
 * FormatDescription places that damage as the only argument of the localized text. The AP cost is
 * 3.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Непобедимый
	/// I am using:
	/// - 3 очка ОД,
	/// - наношу 30-74 урона по противнику
	/// </summary>
	public sealed class UnstoppableShared : SharedSkillBlock
	{

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// At level 7 the template's {0} receives 55.
			return string.Format(StringList.GetString("berserker.unstoppable.description", lng), GetSkillDamageFrom(d.SkillLevel));
		}

		public static int GetSkillDamageFrom(int level)
		{
			var damageFromLvl = new Dictionary<int, int>
			{
				{ 1, 30 },
				{ 2, 34 },
				{ 3, 38 },
				{ 4, 42 },
				{ 5, 46 },
				{ 6, 50 },
				{ 7, 55 },
				{ 8, 60 },
				{ 9, 66 },
				{ 10, 74 }
			};
			// Damage rises from 30 to 50 in steps of 4 up to level 6, then goes 55, 60, 66 and 74.
			// A level outside 1 to 10 yields 1.
			return damageFromLvl.ContainsKey(level) ? damageFromLvl[level] : 1;
		}

		public override int ApCost { get; protected set; } = 3;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Unstoppable;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.unstoppable");
	}
}
