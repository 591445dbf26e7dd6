/*
 * Defines a level-0 AzgarBerserker item whose stats are all constant property initializers, giving
 * 2 health and no attack. The setters are protected, so only this class or its base hierarchy
 * could change these values.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG0Earring : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 2;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG0Earring;
        /// <summary>
        /// Looked up from the dotted key as each instance is built. Because the property is
        /// get-only, the table it holds never changes afterwards.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G0.earring");
    }
}
