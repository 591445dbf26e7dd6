/*
 * Describes the berserker's bear's-vitality skill card. GetBonusLifeFrom maps a level to a life
 * bonus, and FormatDescription puts that bonus into the localized text. The AP cost is 2.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Жизненная сила медведя,
	/// I am using:
	/// - 2 очка ОД,
	/// - дает прирост 24-55 здоровья
	/// </summary>
	public sealed class BearsVitalityShared : SharedSkillBlock
	{

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// The template receives the life bonus as {0}; level 5 gives 34.
			return string.Format(StringList.GetString("berserker.bears.vitality.description", lng), GetBonusLifeFrom(d.SkillLevel));
		}

		public static int GetBonusLifeFrom(int level)
		{
			var lifeFromLvl = new Dictionary<int, int>()
			{
				{1,24},
				{2,26},
				{3,28},
				{4,30},
				{5,34},
				{6,38},
				{7,42},
				{8,46},
				{9,50},
				{10,55},
			};

			// Life bonus goes from 24 to 30 in steps of 2 through level 4, then in steps of 4 up
			// to 50 at level 9, and 55 at level 10. Other levels give 1.
			return lifeFromLvl.ContainsKey(level) ? lifeFromLvl[level] : 1;
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.BearsVitality;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("berserker.bears.vitality");
	}
}
