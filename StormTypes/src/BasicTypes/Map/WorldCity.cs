/*
 * Numbers world map locations explicitly, so each keeps its value if entries are added or
 * reordered. Invalid is zero, named places run from 1 to 22, and End sits at 250, well past them.
 */
namespace StormTypes.BasicTypes.Map
{
    public enum WorldCity
    {
        Invalid,

        IntroCamp = 1,
        ForestCamp = 2,
        WoodCuttersVillage = 3,
        StoneCuttersVillage = 4,
        MinersVillage = 5,
        PineInn = 6,
        SwampWood = 7,

        /// <summary>
        /// Towns the client's scenes name.
        /// </summary>
        Blackwold = 8,
        DarkWood = 9,
        TownCenter = 10,
        MoonWood = 11,
        KnightBarracks = 12,
        MagicCrossroad = 13,
        TavernOrk = 14,
        BlackMage = 15,
        Tournament = 16,
        Green = 17,
        Black = 18,
        Blue = 19,
        Purple = 20,
        Brown = 21,
        Orange = 22,

        End = 250,
    }
}
