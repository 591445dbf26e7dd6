/*
 * Defines a level-2 PrimaryWeapon for AzgarBerserker that gives attack and no health, with all
 * values fixed by initializers.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG2BronzeAxes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 2;
        /// <summary>
        /// At 15 attack, it is 1 above the level-1 copper axes and 1 below the level-3 tearing
        /// axes.
        /// </summary>
        public override int AttackRate   { get; protected set; } = 15;
        public override int HealthBonus  { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG2BronzeAxes;
        /// <summary>
        /// Fetched from the dotted key once per constructed instance.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G2.bronze.axes");
    }
}
