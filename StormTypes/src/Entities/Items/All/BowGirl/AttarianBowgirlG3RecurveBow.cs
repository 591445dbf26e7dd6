/*
 * Defines a level-3 PrimaryWeapon for AttarianBowgirl. Besides the usual stat overrides, it also
 * overrides IsShootingWeapon, which none of the AzgarBerserker items here do.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG3RecurveBow : SharedItemBlock
    {
        public override int Level           { get; protected set; } = 3;
        /// <summary>
        /// At 22 attack, this is 6 above the AzgarBerserker level-3 tearing axes' 16.
        /// </summary>
        public override int AttackRate      { get; protected set; } = 22;
        public override int HealthBonus     { get; protected set; } = 0;
        /// <summary>
        /// Set to true; among these items, only the two bows override this flag.
        /// </summary>
        public override bool IsShootingWeapon { get; protected set; } = true;            
        public override ItemType ItemType   { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner     { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor     { get; protected set; } = StormItem.AttarianBowgirlG3RecurveBow;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G3.recurve.bow");
    }
}
