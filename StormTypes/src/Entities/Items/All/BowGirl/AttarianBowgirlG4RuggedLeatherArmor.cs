/*
 * Defines a level-4 BodyArmor item for AttarianBowgirl whose stats are fixed by property
 * initializers and which gives health only.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG4RuggedLeatherArmor : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// The 21 health here is 5 below the AzgarBerserker level-4 iron armor's 26.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 21;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor { get; protected set; } = StormItem.AttarianBowgirlG4RuggedLeatherArmor;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G4.rugged.leather.armor");
    }
}
