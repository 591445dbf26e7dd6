/*
 * Defines the AzgarSlinger character's equipment as sealed SharedItemBlock subclasses, one per
 * StormItem value, each fixing level, slot, attack, health bonus and localization key through
 * property initializers. None is constructed here: ItemToSharedItemBlock's static constructor
 * finds every non-abstract subclass by reflection, creates one instance with its parameterless
 * constructor and files it under its Anchor. Each Anchor must therefore be unique and must name
 * the class's own StormItem value. The G0 classes have level 0 and the G1 classes level 1, and
 * each G0 slot has one G1 block with the same owner and ItemType, which is the match
 * GetNextLevelItem looks for.
 */
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.Items.All.Slinger
{
    /// <summary>
    /// Gloves slot at level 0; GetNextLevelItem on this Anchor matches AzgarSlingerG1RopeBracers,
    /// the AzgarSlinger Gloves block at level 1 below, raising HealthBonus from 1 to 2.
    /// </summary>
    public sealed class AzgarSlingerG0OrdinaryBandage : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 1;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        /// <summary>
        /// The key is resolved once, when the cache creates the instance, and GetVisibleName later
        /// turns the table into text for a requested language.
        /// </summary>
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G0.ordinary.bandage");
        /// <summary>
        /// Owner ties the item to one character: ToAvailableItems filters on it and
        /// StormItemDto.CanBeWearOn compares against it.
        /// </summary>
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        /// <summary>
        /// Becomes the dictionary key in the item cache; pointing two classes at the same StormItem
        /// would make the cache's Add throw during type initialization.
        /// </summary>
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG0OrdinaryBandage;
    }
    
    
    /// <summary>
    /// Boots slot at level 0; its level 1 match is AzgarSlingerG1RopeBoots, so the upgrade moves
    /// HealthBonus from 2 to 4.
    /// </summary>
    public sealed class AzgarSlingerG0OrdinaryFootwear : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 2;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G0.ordinary.footwear");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG0OrdinaryFootwear;
    }
    
    
    /// <summary>
    /// Body armor at level 0 with the largest G0 HealthBonus; the level 1 match,
    /// AzgarSlingerG1RopeShirt, raises it from 5 to 9.
    /// </summary>
    public sealed class AzgarSlingerG0SimpleClothes : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 5;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G0.simple.clothes");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG0SimpleClothes;
    }
    
    
    /// <summary>
    /// Primary weapon at level 0, carrying attack rather than health; the upgrade match is
    /// AzgarSlingerG1WoolenSling, taking AttackRate from 14 to 16.
    /// </summary>
    public sealed class AzgarSlingerG0SimpleSling : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 14;
        public override int HealthBonus { get; protected set; } = 0;
        /// <summary>
        /// Overrides the base default of false; in this file only the two slings mark themselves as
        /// shooting weapons.
        /// </summary>
        public override bool IsShootingWeapon { get; protected set; } = true;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G0.common.sling");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG0SimpleSling;
    }


    /// <summary>
    /// Helmet slot at level 0 with HealthBonus 2; AzgarSlingerG1RopeBandage is its level 1 match
    /// with 5.
    /// </summary>
    public sealed class AzgarSlingerG0Bandage : SharedItemBlock
    {
        public override int Level { get; protected set; } = 0;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 2;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G0.bandage");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG0Bandage;
    }
    
    /// <summary>
    /// A level 1 piece has a GetNextLevelItem match only if a level 2 block with the same owner and
    /// slot exists; otherwise that call yields the default StormItem value.
    /// </summary>
    public sealed class AzgarSlingerG1RopeBandage : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 5;
        public override ItemType ItemType { get; protected set; } = ItemType.Helmet;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G1.rope.bandage");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG1RopeBandage;
    }
    
    /// <summary>
    /// Boots at level 1; GetItem(AzgarSlinger, 1, Boots) finds this block, as no other AzgarSlinger
    /// Boots block in this file has level 1.
    /// </summary>
    public sealed class AzgarSlingerG1RopeBoots : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 4;
        public override ItemType ItemType { get; protected set; } = ItemType.Boots;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G1.rope.boots");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG1RopeBoots;
    }
    
    /// <summary>
    /// Gloves at level 1, the upgrade target of AzgarSlingerG0OrdinaryBandage.
    /// </summary>
    public sealed class AzgarSlingerG1RopeBracers : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 2;
        public override ItemType ItemType { get; protected set; } = ItemType.Gloves;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G1.rope.bracers");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG1RopeBracers;
    }
    
    /// <summary>
    /// Body armor at level 1 with the highest HealthBonus in this file, 9.
    /// </summary>
    public sealed class AzgarSlingerG1RopeShirt : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;
        public override int AttackRate { get; protected set; } = 0;
        public override int HealthBonus { get; protected set; } = 9;
        public override ItemType ItemType { get; protected set; } = ItemType.BodyArmor;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G1.rope.shirt");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG1RopeShirt;
    }
    
    /// <summary>
    /// Shooting primary weapon at level 1; AttackRate 16 is two above the level 0 sling, and
    /// HealthBonus stays 0.
    /// </summary>
    public sealed class AzgarSlingerG1WoolenSling : SharedItemBlock
    {
        public override int Level { get; protected set; } = 1;
        public override int AttackRate { get; protected set; } = 16;
        public override int HealthBonus { get; protected set; } = 0;
        public override bool IsShootingWeapon { get; protected set; } = true;
        public override ItemType ItemType { get; protected set; } = ItemType.PrimaryWeapon;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("azgar.slinger.G1.woolen.sling");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
        public override StormItem Anchor { get; protected set; } = StormItem.AzgarSlingerG1WoolenSling;
    }
}
