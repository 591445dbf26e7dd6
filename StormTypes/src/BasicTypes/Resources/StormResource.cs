using System;
using StormTypes.BasicTypes.Strings;

namespace StormTypes.BasicTypes.Resources
{
    /// <summary>
    /// Enum gives definition for all available crystals / sand resources,
    /// which player may find during the passing of the world
    /// </summary>
    public enum StormResource
    {
        /// <summary>
        /// The declared order fixes each member's integer value. Reordering or inserting members
        /// changes any stored or transmitted numeric value.
        /// </summary>
        Invalid,
        Cloth,
        Leather,
        Iron,
        Invisible,
        Blue,
        Red,
        Black,
        Green,
        Silver,
        White,
        Yellow,
        Oran,
        Dranor,
        Kristall,
        Sand
    }

    /// <summary>
    /// Extension methods for storm resource to string
    /// </summary>
    public static class StormResourceExtensions
    {
        /// <summary>
        /// Translate resource to client language view
        /// </summary>
        /// <param name="i">Item fragment</param>
        /// <returns>Localized string</returns>
        public static string ToLocalizedString(this StormResource i)
        {
            // Uses the global Translations.language, the same way the fragment extension does.
            return ResourceStrings.LocalizationBlock.ToLocalizedString(i, Translations.language);
        }
    }
}
