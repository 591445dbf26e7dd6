/*
 * Sets the fixed stats of a level 2 primary weapon for the TorionArbalester character by
 * overriding SharedItemBlock members: attack rate 17, no health bonus, IsShootingWeapon set to
 * true, its StormItem anchor, and a localized name table fetched by string key when an instance is
 * built.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG2HeavyCrossbow : SharedItemBlock
    {
        public override int Level { get; protected set; } = 2;

        public override int AttackRate { get; protected set; } = 17;

        public override int HealthBonus { get; protected set; } = 0;

        public override bool IsShootingWeapon { get; protected set; } = true;

        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;

        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;
        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG2HeavyCrossbow;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G2.heavy.crossbow");
    }
}
