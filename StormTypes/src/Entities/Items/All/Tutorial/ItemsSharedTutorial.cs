/*
 * Defines four level 0 primary weapons, each owned by a different character and registered in the
 * item cache by reflection like every other SharedItemBlock subclass. Each owner has one such
 * block in this file, so GetItem(owner, 0, ItemType.PrimaryWeapon) can resolve to it; HealthBonus
 * is 0 and IsShootingWeapon keeps the base default of false for all four.
 */
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.Items.All.Tutorial
{
    /// <summary>
    /// Attack 7 sits between the knives at 6 and the axe at 8, the three rogue weapons differing by
    /// one point each.
    /// </summary>
    public sealed class RogueCoube : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 7;
        public override int HealthBonus { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        /// <summary>
        /// These keys use a tutorial prefix rather than the character name; only StringList's
        /// lookup depends on the string.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("tutorial.combat.club");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.CoubeRogue;
        public override StormItem Anchor { get; protected set; } = StormItem.RogueCoube;
    }
    
    
    public sealed class RogueAxe : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 8;
        public override int HealthBonus { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("tutorial.axe");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AxeRogue;
        public override StormItem Anchor { get; protected set; } = StormItem.RogueAxe;
    }
    
    public sealed class RogueKnifes : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 6;
        public override int HealthBonus { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("tutorial.common.knifes");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.KnifesRogue;
        public override StormItem Anchor { get; protected set; } = StormItem.RogueKnifes;
    }
    
    /// <summary>
    /// Attack 30, far above the rogue weapons' 6 to 8, and owned by BlackBear rather than a rogue
    /// character.
    /// </summary>
    public sealed class BlackBearClaws : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 30;
        public override int HealthBonus { get; protected set; } = 0;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("tutorial.danger.claws");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.BlackBear;
        public override StormItem Anchor { get; protected set; } = StormItem.BlackBearClaws;
    }
}
