/*
 * Defines a level-4 Helmet item for AttarianBowgirl, described entirely by constant property
 * initializers.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG4RuggedLeatherHat : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// The 11 health here is 2 above the level-3 leather hat and 2 below the AzgarBerserker
        /// iron helmet's 13.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 11;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor { get; protected set; } = StormItem.AttarianBowgirlG4RuggedLeatherHat;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G4.rugged.leather.hat");
    }
}
