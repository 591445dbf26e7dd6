/*
 * Sets the fixed stats of a level 1 item of type Boots for the TorionArbalester character: no
 * attack and a health bonus of 4. It also sets its StormItem anchor and a name table fetched at
 * construction by a key ending in boots.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG1ThinLeatherShoes : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;

        public override int AttackRate { get; protected set; } = 0;

        public override int HealthBonus { get; protected set; } = 4;

        public override ItemType ItemType { get; protected set; } = ItemType.Boots;

        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;
        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG1ThinLeatherShoes;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G1.thin.leather.boots");
    }
}
