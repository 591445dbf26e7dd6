/*
 * Defines a second test card that behaves like the first apart from its short name and anchor. It
 * has a fixed per-language description, a zero AP cost and a berserker owner.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Test Card 2
	/// </summary>
	public sealed class TestCardShared2 : SharedSkillBlock
	{


		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// The skill level in d is never read, so the text does not change with level.
			switch (lng)
			{
				case StormSystemLanguage.English:
					return "<b>Surprise</b>";
				case StormSystemLanguage.Russian:
					return "<b>Будет сюрпризом</b>";
				case StormSystemLanguage.French:
					return "<b>Surprise</b>";
			}

			// A language outside English, Russian and French falls through to an empty string.
			return string.Empty;
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = new LanguageToStringTable
		{
			{StormSystemLanguage.English, "Test Card 2"},
			{StormSystemLanguage.Russian, "Test Card 2"},
			{StormSystemLanguage.French, "Test Card 2"},
		};

		public override int ApCost { get; protected set; } = 0;
		public override StormSkill Anchor { get; protected set; } = StormSkill.TestCard2;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

	}
}
