/*
 * Defines a level-3 Helmet item for AzgarBerserker; all stats are fixed by initializers and none
 * adds attack.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG3BronzeHelmet : SharedItemBlock
    {
        public override int Level { get; protected set; } = 3;
        public override int AttackRate { get; protected set; } = 0;
        /// <summary>
        /// At 10 health, this is 3 above the level-2 helmet's 7 and 3 below the level-4 iron
        /// helmet's 13.
        /// </summary>
        public override int HealthBonus { get; protected set; } = 10;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG3BronzeHelmet;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G3.bronze.helmet");
    }
}
