/*
 * Defines a level-1 Gloves item for AzgarBerserker with fixed stats from property initializers and
 * no attack bonus.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG1FurBracers : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 1;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// The 2 health here is 1 more than the level-0 bandage; the Gloves line then goes on to 4,
        /// 5 and 7 at levels 2 to 4.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 2;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG1FurBracers;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G1.fur.bracers");
    }
}
