/*
 * Defines a level-3 Boots item for AzgarBerserker whose stats are all set by property
 * initializers.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG3BronzeBoots : SharedItemBlock
    {
        public override int Level       { get; protected set; } = 3;
        public override int AttackRate  { get; protected set; } = 0;
        /// <summary>
        /// The 8 health here keeps the Boots line rising by 2 per level, from 2 at level 0 to 10 at
        /// level 4.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 8;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG3BronzeBoots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G3.bronze.boots");
    }
}
