/*
 * Defines a level-4 PrimaryWeapon for AzgarBerserker that gives attack and no health, with every
 * value fixed by an initializer.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG4IronAxes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 4;
        /// <summary>
        /// At 18, this is the highest axe attack here, 6 above the level-0 stone axes' 12.
        /// </summary>
        public override int AttackRate   { get; protected set; } = 18;
        public override int HealthBonus  { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG4IronAxes;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G4.iron.axes");
    }
}
