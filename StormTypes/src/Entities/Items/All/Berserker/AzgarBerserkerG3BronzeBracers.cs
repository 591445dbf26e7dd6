/*
 * Defines a level-3 Gloves item for AzgarBerserker. Its two using directives let StormCharacter
 * and LanguageToStringTable be named directly, without the namespace prefixes the other files use.
 */
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG3BronzeBracers : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 3;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 5 health here is one step above level 2's 4 and below level 4's 7.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 5;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG3BronzeBracers;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G3.bronze.bracers");
    }
}
