/*
 * Defines a level-4 Helmet item for AzgarBerserker, described by constant initializers with no
 * attack bonus.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG4IronHelmet : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 4;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 13 health here is 3 above the level-3 bronze helmet's 10.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 13;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG4IronHelmet;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G4.iron.helmet");
    }
}
