/*
 * Defines a test card with no level-dependent values. Its description is a fixed, bold-tagged
 * string per language, and its short name is the same literal in every language. It costs 0 AP and
 * belongs to the berserker.
 */
namespace StormTypes.Entities.SkillShared.Berserker
{
	using StormTypes.BasicTypes.Misc;
	using StormTypes.BasicTypes.Strings;
	using StormTypes.Entities.Characters;

	/// <summary>
	/// Test Card,
	/// </summary>
	public sealed class TestCardShared : SharedSkillBlock
	{

		public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng)
		{
			// The skill data is ignored, and English and French return the same text.
			switch (lng)
			{
				case StormSystemLanguage.English:
					return "<b>Surprise</b>";
				case StormSystemLanguage.Russian:
					return "<b>Будет сюрпризом</b>";
				case StormSystemLanguage.French:
					return "<b>Surprise</b>";
			}

			// Any language other than the three handled gets an empty description.
			return string.Empty;
		}

		/// <summary>
		/// Костыль для руссификации возможно :/
		/// </summary>
		protected override LanguageToStringTable ShortName { get; } = new LanguageToStringTable
		{
			{StormSystemLanguage.English, "Test Card"},
			{StormSystemLanguage.Russian, "Test Card"},
			{StormSystemLanguage.French, "Test Card"},
		};

		public override int ApCost { get; protected set; } = 0;
		public override StormSkill Anchor { get; protected set; } = StormSkill.TestCard;
		public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;

	}
}
