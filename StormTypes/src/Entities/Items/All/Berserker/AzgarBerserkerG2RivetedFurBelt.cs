/*
 * Defines a level-2 BodyArmor item for AzgarBerserker. The using directive lets ShortName's type
 * be written unqualified, while Owner stays qualified through Characters.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG2RivetedFurBelt : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 2;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 14 health here is 5 more than the level-1 fur belt's 9 and 6 less than the level-3
        /// bronze belt's 20.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 14;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG2RivetedFurBelt;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G2.riveted.fur.belt");
    }
}
