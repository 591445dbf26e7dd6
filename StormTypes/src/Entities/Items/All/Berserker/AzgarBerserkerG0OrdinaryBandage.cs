/*
 * Defines a level-0 Gloves item for AzgarBerserker whose stats are all constant initializers. The
 * using directive lets LanguageToStringTable be written unqualified, while Owner still spells out
 * Characters.StormCharacter.
 */
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG0OrdinaryBandage : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 0;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// A health bonus of 1 is the smallest nonzero value among these AzgarBerserker items. The
        /// Gloves line goes on to 2, 4, 5 and 7 at levels 1 to 4.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 1;
        public override ItemType ItemType  { get; protected set; } = ItemType.Gloves;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG0OrdinaryBandage;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G0.ordinary.bandage");
    }
}
