namespace StormTypes.BasicTypes.Map
{
    public enum WorldCity
    {
        Invalid,

        /// <summary>
        /// Cities have fixed numbers; End is 250, leaving room below it for new cities.
        /// </summary>
        IntroCamp = 1,
        ForestCamp = 2,
        WoodCuttersVillage = 3,
        StoneCuttersVillage = 4,
        MinersVillage = 5,
        PineInn = 6,
        SwampWood = 7,

        End = 250,
    }
}
