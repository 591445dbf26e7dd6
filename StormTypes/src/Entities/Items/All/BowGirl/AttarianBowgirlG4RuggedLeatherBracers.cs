/*
 * Defines a level-4 Gloves item for AttarianBowgirl, with stats fixed at construction and no
 * attack bonus.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG4RuggedLeatherBracers : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// The 5 health here is 1 more than this character's level-3 leather bracers' 4.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 5;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor { get; protected set; } = StormItem.AttarianBowgirlG4RuggedLeatherBracers;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G4.rugged.leather.bracers");
    }
}
