/*
 * Defines a level-2 Boots item for AzgarBerserker in which every stat is a constant initializer
 * overriding SharedItemBlock.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG2RivetedFurBoots : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 2;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 6 health here continues the Boots line's step of 2 per level: 2, 4, 6, 8 and 10
        /// across levels 0 to 4.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 6;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG2RivetedFurBoots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G2.riveted.fur.boots");
    }
}
