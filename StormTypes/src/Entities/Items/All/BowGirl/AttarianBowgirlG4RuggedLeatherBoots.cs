/*
 * Defines a level-4 Boots item for AttarianBowgirl, with every value a constant initializer
 * overriding SharedItemBlock.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG4RuggedLeatherBoots : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// The 8 health here is 2 below the AzgarBerserker level-4 iron boots' 10.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 8;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor { get; protected set; } = StormItem.AttarianBowgirlG4RuggedLeatherBoots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G4.rugged.leather.boots");
    }
}
