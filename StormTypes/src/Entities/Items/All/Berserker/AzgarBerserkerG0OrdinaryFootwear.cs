/*
 * Defines a level-0 Boots item for AzgarBerserker; it adds health only, and every value is fixed
 * by a property initializer when an instance is created.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG0OrdinaryFootwear : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 0;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 2 health here starts a Boots line that gains 2 per level: 4 at level 1, 6 at level
        /// 2, 8 at level 3 and 10 at level 4.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 2;
        public override ItemType ItemType  { get; protected set; } = ItemType.Boots;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG0OrdinaryFootwear;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G0.ordinary.footwear");
    }
}
