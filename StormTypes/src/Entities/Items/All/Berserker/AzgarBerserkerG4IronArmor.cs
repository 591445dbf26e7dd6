/*
 * Defines a level-4 BodyArmor item for AzgarBerserker, giving health only through constant
 * property values.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG4IronArmor : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 4;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// At 26 health, this is the largest bonus of any item in this set; the AttarianBowgirl
        /// level-4 armor gives 21.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 26;
        public override ItemType ItemType  { get; protected set; } = ItemType.BodyArmor;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG4IronArmor;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G4.iron.armor");
    }
}
