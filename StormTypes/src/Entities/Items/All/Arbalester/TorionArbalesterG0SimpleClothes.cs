/*
 * Sets the fixed stats of a level 0 body armor item for the TorionArbalester character: no attack
 * and a health bonus of 5. It also sets its StormItem anchor and a name table fetched at
 * construction by a key that differs from the class name.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Arbalester
{
    public sealed class TorionArbalesterG0SimpleClothes : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;

        public override int AttackRate { get; protected set; } = 0;

        public override int HealthBonus { get; protected set; } = 5;

        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;

        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.TorionArbalester;
        public override StormItem Anchor { get; protected set; } = StormItem.TorionArbalesterG0SimpleClothes;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("torion.arbalester.G0.thin.woolen.tunic.simple.clothes");
    }
}
