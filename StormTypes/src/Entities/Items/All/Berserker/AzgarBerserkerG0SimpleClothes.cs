/*
 * Defines a level-0 BodyArmor item for AzgarBerserker with constant stats. Its two using
 * directives let StormCharacter and LanguageToStringTable be named without qualification.
 */
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG0SimpleClothes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 0;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 5 health here is the base of this character's BodyArmor line, which reaches 9, 14,
        /// 20 and 26 at levels 1 to 4.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 5;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG0SimpleClothes;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G0.simple.clothes");
    }
}
