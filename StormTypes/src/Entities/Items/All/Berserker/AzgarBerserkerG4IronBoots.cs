/*
 * Defines a level-4 Boots item for AzgarBerserker whose stats are constant initializers overriding
 * SharedItemBlock.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG4IronBoots : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// The 10 health here ends the Boots line, which gains 2 per level from 2 at level 0.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 10;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG4IronBoots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G4.iron.boots");
    }
}
