/*
 * Sets the fixed stats of a level 4 helmet for the TorionArbalester character: no attack and a
 * health bonus of 12. It also sets its StormItem anchor and a name table fetched by string key at
 * construction, and leaves IsShootingWeapon to the base class.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG4BronzeHelmet : SharedItemBlock
    {
        public override int Level { get; protected set; } = 4;

        public override int AttackRate { get; protected set; } = 0;

        public override int HealthBonus { get; protected set; } = 12;

        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;

        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;
        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG4BronzeHelmet;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G4.bronze.helmet");
    }
}
