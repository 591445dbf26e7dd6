using StormTypes.Entities.Characters;
using StormTypes.BasicTypes.Strings;

namespace StormTypes.BasicTypes.Resources
{
    /// <summary>
    /// Container for unit pieces, which transforms some chance to upgrade to different units level to player
    /// and also may be used by player in different way
    /// </summary>
    public enum ItemFragment
    {
        /// <summary>
        /// Fallback value 
        /// </summary>
        Invalid,
         
        /// <summary>
        /// Azgar bearsarks axe
        /// </summary>
        Axe,

        /// <summary>
        /// Attarian bowgirls bow
        /// </summary>
        Bow,

        /// <summary>
        /// Arbelester's crossbow
        /// </summary>
        Crossbow,

        /// <summary>
        /// Ishmar's gladiator blade
        /// </summary>
        Blade,

        /// <summary>
        /// Nishat's knife
        /// </summary>
        Knife,

        /// <summary>
        /// Tuan ironcland shield
        /// </summary>
        Shield,

        /// <summary>
        /// Azgar slingers bullet
        /// </summary>
        Bullet,

        /// <summary>
        /// Torion hammer
        /// </summary>
        Hammer,

        /// <summary>
        /// Torion big shield
        /// </summary>
        BigShield
    }
 
    /// <summary>
    /// Extension methods for item fragments
    /// </summary>
    public static class ItemFragmentExtensions
    {
        /// <summary>
        /// Translate Item fragment to game local language string representation
        /// </summary>
        /// <param name="i">Item fragment</param>
        /// <returns>Localized string</returns>
        public static string ToLocalizedString(this ItemFragment i)
        {
            // The language comes from the shared Translations.language setting, not from a
            // parameter.
            return FragmentStrings.LocalizationBlock.ToLocalizedString(i, Translations.language);
        }

        /// <summary>
        /// Item fragment which will correct character might receive after interaction
        /// </summary>
        /// <param name="c">Character fragment belongs to</param>
        /// <returns>Item fragment which will correct character might receive after interaction</returns>
        public static ItemFragment FromCharacter(StormCharacter c)
        {
            // This switch and ToCharacter have to stay exact inverses for every non-Invalid pair.
            // A character added to one needs the matching case in the other.
            switch (c)
            {
                case StormCharacter.Invalid:
                    return ItemFragment.Invalid;
                case StormCharacter.AssasinNishad:
                    return ItemFragment.Knife;
                case StormCharacter.AzgarBerserker:
                    return ItemFragment.Axe;
                case StormCharacter.AttarianBowgirl:
                    return ItemFragment.Bow;
                case StormCharacter.IshmarGladiator:
                    return ItemFragment.Blade;
                case StormCharacter.TuanIronclad:
                    return ItemFragment.Shield;
                case StormCharacter.TorionShieldBearer:
                    return ItemFragment.BigShield;
                case StormCharacter.TorionCrusher:
                    return ItemFragment.Hammer;
                case StormCharacter.TorionArbalester:
                    return ItemFragment.Crossbow;
                case StormCharacter.AzgarSlinger:
                    return ItemFragment.Bullet;
            }
            // Any character that has no case above maps to Invalid. That also covers enum values
            // added later.
            return ItemFragment.Invalid;
        }

        /// <summary>
        /// Translate itemfragment back to character which uses it.
        /// </summary>
        /// <param name="i">Item fragment</param>
        /// <returns>Correct character that this item is fragment for</returns>
        public static StormCharacter ToCharacter(this ItemFragment i)
        {
            // ItemFragment.Invalid and any unmapped value fall through to StormCharacter.Invalid.
            switch (i)
            {
                case ItemFragment.Axe:
                    return StormCharacter.AzgarBerserker;
                case ItemFragment.Bow:
                    return StormCharacter.AttarianBowgirl;
                case ItemFragment.Crossbow:
                    return StormCharacter.TorionArbalester;
                case ItemFragment.Blade:
                    return StormCharacter.IshmarGladiator;
                case ItemFragment.Knife:
                    return StormCharacter.AssasinNishad;
                case ItemFragment.Shield:
                    return StormCharacter.TuanIronclad;
                case ItemFragment.Bullet:
                    return StormCharacter.AzgarSlinger;
                case ItemFragment.Hammer:
                    return StormCharacter.TorionCrusher;
                case ItemFragment.BigShield:
                    return StormCharacter.TorionShieldBearer;
            }
            return StormCharacter.Invalid;
        }
    }
}
