/*
 * Defines a level-3 Helmet item for AttarianBowgirl whose stats are constant initializers with no
 * attack bonus.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG3LeatherHat : SharedItemBlock
    {
        public override int                          Level        { get; protected set; } = 3;
        public override int                          AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 9 health here rises to 11 in the level-4 rugged leather hat; the AzgarBerserker
        /// level-3 helmet gives 10.
        /// </summary>
        public override int                       HealthBonus     { get; protected set; } = 9;
        public override ItemType                        ItemType { get; protected set; } = ItemType.Helmet;
        public override Characters.StormCharacter           Owner { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem                          Anchor { get; protected set; } = StormItem.AttarianBowgirlG3LeatherHat;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName             { get; } = StringList.GetStringTable("attarian.bow.girl.G3.leather.hat");
    }
}
