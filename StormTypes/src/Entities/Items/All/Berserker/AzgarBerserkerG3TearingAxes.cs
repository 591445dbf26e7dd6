/*
 * Defines a level-3 PrimaryWeapon for AzgarBerserker. Owner's value is written with the fully
 * qualified StormCharacter name, but it is the same AzgarBerserker member the other files use.
 */
namespace StormTypes.Entities.Items.All.Berserker
{
    public sealed class AzgarBerserkerG3TearingAxes : SharedItemBlock
    {
        public override int Level        { get; protected set; } = 3;
        /// <summary>
        /// At 16 attack, this is 1 above the level-2 bronze axes and 2 below the level-4 iron axes'
        /// 18.
        /// </summary>
        public override int AttackRate   { get; protected set; } = 16;
        public override int HealthBonus  { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner { get; protected set; } = StormTypes.Entities.Characters.StormCharacter.AzgarBerserker;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarBerserkerG3TearingAxes;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("azgar.berserker.G3.tearing.axes");
    }
}
