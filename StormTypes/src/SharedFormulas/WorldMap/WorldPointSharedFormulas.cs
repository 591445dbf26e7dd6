/*
 * Holds research durations and per-city coin rewards for researching a world map point. It also
 * prices skipping a default research through the mushroom immediate-price formula.
 */
using System;
using StormTypes.BasicTypes;
using System.Collections.Generic;
using StormTypes.BasicTypes.Map;
using StormTypes.SharedFormulas.Mushrooms;

namespace StormTypes.SharedFormulas.WorldMap
{
    public static class WorldPointSharedFormulas
    {
        public static readonly TimeSpan DefaultPointResearchTime = TimeSpan.FromHours(4);
        public static readonly TimeSpan DefaultTutorialResearchTime = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Each city maps to a MinMax coin range, rising from 120–180 at IntroCamp to 480–680 at
        /// SwampWood; cities not listed get MinMax.Zero through GetCoinBonusForResearchPoint.
        /// </summary>
        private static readonly Dictionary<WorldCity, MinMax> CityToCoinAfterPointResearch = new Dictionary<WorldCity, MinMax>()
        {
            { WorldCity.IntroCamp, MinMax.From(120, 180) },
            { WorldCity.ForestCamp, MinMax.From(220, 320) },
            { WorldCity.WoodCuttersVillage, MinMax.From(320, 440) },
            { WorldCity.StoneCuttersVillage, MinMax.From(380, 540) },

            { WorldCity.MinersVillage, MinMax.From(420, 580) },

            { WorldCity.PineInn, MinMax.From(460, 620) },
            { WorldCity.SwampWood, MinMax.From(480, 680) },
        };

        public static MinMax GetCoinBonusForResearchPoint(WorldCity city)
        {
            if (!CityToCoinAfterPointResearch.ContainsKey(city))
                return MinMax.Zero;

            return CityToCoinAfterPointResearch[city];
        }
        public static int GetDefaultImmediateResearchPrice()
        {
            // The price is always computed for the four-hour DefaultPointResearchTime, whatever a
            // given point's actual research time is.
            return MushroomsImmediateFormulas.GetPriceForImmediateResearch(DefaultPointResearchTime);
        }
    }
}
