/*
 * Defines a level-4 Gloves item for AzgarBerserker with stats fixed at construction by property
 * initializers.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG4IronBracers : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 4;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// At 7 health, this is the top Gloves value for this character, up from 1 at level 0.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 7;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG4IronBracers;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G4.iron.bracers");
    }
}
