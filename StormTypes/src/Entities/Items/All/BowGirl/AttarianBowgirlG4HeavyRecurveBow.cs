/*
 * Defines a level-4 PrimaryWeapon for AttarianBowgirl with constant stats and the shooting flag
 * set, mirroring the level-3 recurve bow.
 */
namespace StormTypes.Entities.Items.All.BowGirl
{
    public sealed class AttarianBowgirlG4HeavyRecurveBow : SharedItemBlock
    {
        public override int Level           { get; protected set; } = 4;
        /// <summary>
        /// At 24 attack, this is 2 above the level-3 recurve bow and 6 above the level-4 iron axes.
        /// </summary>
        public override int AttackRate      { get; protected set; } = 24;
        public override int HealthBonus     { get; protected set; } = 0;
        /// <summary>
        /// As on the level-3 bow, IsShootingWeapon is overridden to true.
        /// </summary>
        public override bool IsShootingWeapon { get; protected set; } = true;            
        public override ItemType ItemType   { get; protected set; } = ItemType.PrimaryWeapon;
        public override Characters.StormCharacter Owner     { get; protected set; } = Characters.StormCharacter.AttarianBowgirl;
        public override StormItem Anchor     { get; protected set; } = StormItem.AttarianBowgirlG4HeavyRecurveBow;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = StringList.GetStringTable("attarian.bow.girl.G4.heavy.recurve.bow");
    }
}
