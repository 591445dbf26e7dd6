/*
 * Defines a level-3 BodyArmor item for AzgarBerserker that gives health only, with every value set
 * by an initializer.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG3BronzeBelt : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 3;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// At 20 health, this is 6 more than level 2's 14 and 6 less than level 4's 26.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 20;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG3BronzeBelt;
        /// <summary>
        /// Resolved from the key once for each new instance.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G3.bronze.belt");
    }
}
