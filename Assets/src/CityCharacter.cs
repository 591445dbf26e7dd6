using System.Collections.Generic;
using StormTypes.BasicTypes.Map;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using UnityEngine;

public class CityCharacter
{
    /// <summary>
    /// Maps each city to the character bound to it; a city missing from the table makes the indexer
    /// throw.
    /// </summary>
    public static readonly Dictionary<WorldCity, StormCharacter> eachCityContainThisCharacter;

    static CityCharacter()
    {
        var statistics = new Dictionary<WorldCity, StormCharacter>();

        statistics.Add(WorldCity.Green, StormCharacter.Heatseeker);
        statistics.Add(WorldCity.Black, StormCharacter.Mercenary);
        statistics.Add(WorldCity.Blue, StormCharacter.Hypno);
        statistics.Add(WorldCity.Purple, StormCharacter.Hurricane);
        statistics.Add(WorldCity.Brown, StormCharacter.Deathstalker);
        statistics.Add(WorldCity.Orange, StormCharacter.Chronomancer);

        eachCityContainThisCharacter = statistics;
    }
}
