/*
 * Names each character as an enum value; Invalid is zero, so a field never set reads as Invalid
 * rather than a real character.
 */
namespace StormTypes.Entities.Characters
{
    public enum StormCharacter
    {
        /// <summary>
        /// Numbers follow position; append new characters so existing values stay fixed.
        /// </summary>
        Invalid,
        /// <summary>
        /// BlackBear is one, the first real character.
        /// </summary>
        BlackBear,
        AzgarBerserker,
        AzgarSlinger,
        AttarianBowgirl,
        IshmarGladiator,
        TorionArbalester,
        TorionCrusher,
        TorionShieldBearer,
        TuanIronclad,
        AssasinNishad,
        AxeRogue,
        CoubeRogue,
        KnifesRogue,
        Heatseeker,
        Mercenary,
        Hypno,
        Hurricane,
        Deathstalker,
        Chronomancer,
        Nehaliast,
        Donvar,
        Abra,
        Devrik,
        Timer,
        /// <summary>
        /// Istarion is twenty-five, the highest value; a character added after it would take
        /// twenty-six.
        /// </summary>
        Istarion,
    }
}
