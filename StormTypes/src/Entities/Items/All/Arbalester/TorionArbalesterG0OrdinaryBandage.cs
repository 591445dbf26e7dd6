/*
 * Sets the fixed stats of a level 0 item of type Gloves for the TorionArbalester character: no
 * attack and a health bonus of 1. It also sets its StormItem anchor and a name table fetched by
 * string key at construction, and leaves IsShootingWeapon to the base class.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG0OrdinaryBandage : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;

        public override int AttackRate { get; protected set; } = 0;

        public override int HealthBonus { get; protected set; } = 1;

        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;

        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;
        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG0OrdinaryBandage;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G0.ordinary.bandage");
    }
}
