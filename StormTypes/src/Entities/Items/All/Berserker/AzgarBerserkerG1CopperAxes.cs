/*
 * Defines a level-1 PrimaryWeapon for AzgarBerserker; attack is its only nonzero bonus, and all
 * values come from constant initializers.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG1CopperAxes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 1;
        /// <summary>
        /// At 14 attack, it sits 2 above the level-0 stone axes' 12 and 1 below the level-2 bronze
        /// axes' 15.
        /// </summary>
        public override int AttackRate   { get; protected set; } = 14;
        public override int HealthBonus  { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG1CopperAxes;
        /// <summary>
        /// Resolved from the dotted key once for each constructed instance.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G1.copper.axes");
    }
}
