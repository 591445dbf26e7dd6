/*
 * Defines a level-1 AzgarBerserker item in the BodyArmor slot type; every value is set once by an
 * initializer and is then read through the SharedItemBlock overrides.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG1FurBelt : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 1;
        public override int AttackRate   { get; protected set; } = 0;
        /// <summary>
        /// At 9 health, this is the largest level-1 bonus here, above the helmet's 5, the boots' 4
        /// and the bracers' 2.
        /// </summary>
        public override int HealthBonus  { get; protected set; } = 9;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        public override Characters.StormCharacter Owner { get; protected set; } = Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG1FurBelt;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G1.fur.belt");
    }
}
