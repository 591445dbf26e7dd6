/*
 * Describes the triple-shot skill card. GetDebuffDamageValue gives an attack reduction per level,
 * and FormatDescription shows that reduction with the debuff length in the localized text. The AP
 * cost is 4.
 */
namespace StormTypes.Entities.SkillShared.BowGirl
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Тройной выстрел,
	/// I am using:
	/// - 4 ед. ОД, 
	/// - понижаю атаку врага на 4-13
	/// </summary>
	public sealed class TripleShotShotShared : SharedSkillBlock
	{
		public const int AttackDebuffTurns = 1;
		/// <summary>
		/// Extra attack count, kept as a public constant; the description text does not include it.
		/// </summary>
		public const int AdditionalAttackCount = 2;

		public static int GetDebuffDamageValue(int skillLevel)
		{
			var debuffDamageFromLvl = new Dictionary<int, int>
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

			// Reduction runs from 4 to 13, one per level. Unknown levels give 1.
			return debuffDamageFromLvl.ContainsKey(skillLevel) ? debuffDamageFromLvl[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// Argument 0 is the reduction and argument 1 the turn count; level 8 gives 11 and 1.
			return string.Format(StringList.GetString("bow.girl.triple.shot.description", lng), GetDebuffDamageValue(d.SkillLevel), AttackDebuffTurns);
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.triple.shot");
		public override int ApCost { get; protected set; } = 4;
		public override StormSkill Anchor { get; protected set; } = StormSkill.TripleShot;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;
	}
}
