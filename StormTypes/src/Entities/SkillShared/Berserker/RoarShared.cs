/*
 * Describes the roar skill card. GetBuffDamage gives an attack buff per level, and
 * FormatDescription shows it with the buff duration in the localized text. The AP cost is 2.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;
	
	/// <summary>
	/// Skill - Рёв,
	/// I am using:
	/// - 2 ед. ОД
	/// - прирост атаки в 4-13 урона на следующие 2 раунда
	/// </summary>
	public sealed class RoarShared : SharedSkillBlock
	{
		/// <summary>
		/// Buff duration in turns, argument 1 of the template.
		/// </summary>
		public const int TurnsToBuff = 2;

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			var damage = GetBuffDamage(d.SkillLevel);
			return string.Format(StringList.GetString("berserker.roar.description", lng), damage, TurnsToBuff);
		}

		public static int GetBuffDamage(int skillLevel)
		{
			var damageFromLvl = new Dictionary<int, int>()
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
				{10,13},
			};
			// Buff goes from 4 at level 1 to 13 at level 10, one per level, and anything else
			// returns 1. At level 2 the text gets 5 and 2.
			return damageFromLvl.ContainsKey(skillLevel) ? damageFromLvl[skillLevel] : 1;
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Roar;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.roar");
	}
}
