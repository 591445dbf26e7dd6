/*
 * Describes the assassin's ambush skill card. GetDamage turns a skill level into a damage number,
 * and FormatDescription puts that number into the localized description. The properties fix an AP
 * cost of 2 and tie the card to its skill and owner.
 */
namespace StormTypes.Entities.SkillShared.Assasin
{
	using System.Collections.Generic;
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Skill - Засада,
	/// I am using:
	/// - 2 ед. ОД,
	/// - урон 20-46
	/// </summary>

	public sealed class AmbushShared : SharedSkillBlock
	{
		public static int GetDamage(int skillLevel)
		{
			var damageFromLevelDictionary = new Dictionary<int, int>
			{
				{ 1, 20 },
				{ 2, 22 },
				{ 3, 24 },
				{ 4, 26 },
				{ 5, 28 },
				{ 6, 30 },
				{ 7, 34 },
				{ 8, 38 },
				{ 9, 42 },
				{ 10, 46 }
			};

			// Damage climbs by 2 per level up to 30 at level 6, then by 4 up to 46 at level 10. A
			// level outside 1 to 10 yields 1.
			return damageFromLevelDictionary.ContainsKey(skillLevel) ? damageFromLevelDictionary[skillLevel] : 1;
		}

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng )
		{
			// The template gets one argument, so it may reference only {0}.
			var damage = GetDamage(d.SkillLevel);
			return string.Format(StringList.GetString("assasin.ambush.description", lng), damage);
		}

		public override int ApCost { get; protected set; } = 2;
		public override StormSkill Anchor { get; protected set; } = StormSkill.Ambush;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AssasinNishad;

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("assasin.ambush");
	}
}
