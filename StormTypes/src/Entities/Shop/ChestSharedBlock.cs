/*
 * Builds a fixed table of four chest definitions in a static constructor and serves them by
 * ChestType through an extension method.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Shop;

namespace StormTypes.Entities.Shop
{
    public static class ChestSharedBlock
    {
        private static readonly Dictionary<ChestType, Chest> Cache;

        static ChestSharedBlock()
        {
            Cache = new Dictionary<ChestType, Chest>();
            
            // BuildChest's arguments are positional: price, coins, scrolls, fragments, resources;
            // so the master chest costs 700 and holds 30000 coins, 15000 scrolls, 280 fragments
            // and 1400 resources.
            Cache.Add(ChestType.MasterChest, BuildChest(ChestType.MasterChest, 
                700, 30000, 15000, 280, 1400));
            
            Cache.Add(ChestType.ArmsmansChest, BuildChest(ChestType.ArmsmansChest, 
                200, 9000, 0, 85, 750));
            
            Cache.Add(ChestType.WarriorsChest, BuildChest(ChestType.WarriorsChest, 
                80, 4000, 2200, 15, 0));
            
            Cache.Add(ChestType.FightersChest, BuildChest(ChestType.FightersChest, 
                50, 2500, 1500, 0, 0));
        }

        private static Chest BuildChest(ChestType type, int price, int coins, int scrolsAmount, int fragmentAmount, int resourceAmount)
        {
            return new Chest
            {
                Price = price,
                Type = type,
                Coins = coins,
                ScrolsAmount = scrolsAmount,
                FragmentAmount = fragmentAmount,
                ResourceAmount = resourceAmount,
            };
        }
        
        public static Chest GetChest(this ChestType currentChest)
        {
            // The indexer throws KeyNotFoundException for any ChestType not added in the static
            // constructor.
            return Cache[currentChest];
        }
    }
}
