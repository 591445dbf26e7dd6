/*
 * Defines a level-1 Boots item for AzgarBerserker, described entirely by constant property
 * initializers.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG1FurBoots : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 1;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 4 health here doubles the 2 of the level-0 ordinary footwear.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 4;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG1FurBoots;
        /// <summary>
        /// ShortName is get-only, so the table fetched at construction stays for the object's
        /// lifetime.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G1.fur.boots");
    }
}
