/*
 * Static lookup from six world cities to the character tied to each, filled once in the static
 * constructor. GroupCamp reads it on a city promotion to find the new city's character. Cities
 * that are not listed have no entry.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Map;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using UnityEngine;

public class CityCharacter
{
    /// <summary>
    /// readonly blocks reassignment of the field, not changes to the dictionary's contents.
    /// </summary>
    public static readonly Dictionary<WorldCity, StormCharacter> eachCityContainThisCharacter;

    static CityCharacter()
    {
        var cityCharacters = new Dictionary<WorldCity, StormCharacter>();

        cityCharacters.Add(WorldCity.Green, StormCharacter.Heatseeker);
        cityCharacters.Add(WorldCity.Black, StormCharacter.Mercenary);
        cityCharacters.Add(WorldCity.Blue, StormCharacter.Hypno);
        cityCharacters.Add(WorldCity.Purple, StormCharacter.Hurricane);
        cityCharacters.Add(WorldCity.Brown, StormCharacter.Deathstalker);
        cityCharacters.Add(WorldCity.Orange, StormCharacter.Chronomancer);

        eachCityContainThisCharacter = cityCharacters;
    }
}
