/*
 * Defines a level-0 PrimaryWeapon for AzgarBerserker, with every stat set by a constant
 * initializer. Unlike the armor pieces, it gives attack and no health.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG0StoneAxes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 0;
        /// <summary>
        /// At 12, this is the lowest axe attack; the later axes raise it to 14, 15, 16 and 18 at
        /// levels 1 to 4.
        /// </summary>
        public override int AttackRate   { get; protected set; } = 12;
        public override int HealthBonus  { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG0StoneAxes;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G0.stone.axes");
    }
}
