/*
 * Maps each mushroom-to-coin pack to a fixed exchange rate, filled once in the static constructor,
 * and lets callers look a pack up without an exception when it is missing.
 */
using System.Collections.Generic;

using StormTypes.Entities.Shop;

namespace StormTypes.SharedFormulas.Shop
{
    public static class MushroomsToCoinsExchangeTable
    {
        private static readonly Dictionary<MushroomToCoinPackName, ExchangeRate> ExchangeCacheTable;

        static MushroomsToCoinsExchangeTable()
        {
            // The table is not changed after this constructor, so every caller gets the same
            // ExchangeRate object for a given pack.
            ExchangeCacheTable = new Dictionary<MushroomToCoinPackName, ExchangeRate>()
            {
                {MushroomToCoinPackName.Bucket, ExchangeRate.From(25, 5000) },
                {MushroomToCoinPackName.Box, ExchangeRate.From(200, 50000) },
                {MushroomToCoinPackName.Barrel, ExchangeRate.From(400, 110000) },
                {MushroomToCoinPackName.Chest, ExchangeRate.From(1600, 500000) },
            };
        }

        /// <summary>
        /// Returns false with a null rate for a pack not in the table, so callers must check the
        /// result before using rate.
        /// </summary>
        public static bool TryGetExchangeRateFor(MushroomToCoinPackName pack, out ExchangeRate rate)
        {
            if (ExchangeCacheTable.ContainsKey(pack))
            {
                rate = ExchangeCacheTable[pack];

                return true;
            }
            else
            {
                rate = null;

                return false;
            }
        }
    }
}
