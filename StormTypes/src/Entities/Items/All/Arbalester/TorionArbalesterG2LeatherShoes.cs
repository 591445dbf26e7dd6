/*
 * Sets the fixed stats of a level 2 item of type Boots for the TorionArbalester character: no
 * attack and a health bonus of 5. It also sets its StormItem anchor and a name table fetched by
 * string key at construction, and leaves IsShootingWeapon to the base class.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG2LeatherShoes : SharedItemBlock
    {
        public override int Level { get; protected set; } = 2;

        public override int AttackRate { get; protected set; } = 0;

        public override int HealthBonus { get; protected set; } = 5;

        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;

        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG2LeatherShoes;

        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G2.leather.shoes");
    }
}
