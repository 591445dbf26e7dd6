/*
 * Describes the price of one item upgrade as coins, a set of resources and an optional fragment
 * requirement. Every constructor sets Coins. The two constructors that take resources copy only
 * positive quantities into a new dictionary. The factory methods build that input from three
 * resource–quantity pairs, and the weapon variant also sets a fragment.
 */
using System.Collections.Generic;

using StormTypes.BasicTypes.Resources;

namespace StormTypes.SharedFormulas.Items
{
    public class ItemUpgradePriceRecord
    {
        public readonly int Coins;
        /// <summary>
        /// Stays at Invalid with quantity zero unless the fragment constructor replaces it, which
        /// keeps HasFragments false for the other constructors.
        /// </summary>
        public readonly KeyValuePair<ItemFragment, int> Fragment = new KeyValuePair<ItemFragment, int>(ItemFragment.Invalid, 0);
        /// <summary>
        /// Both a real fragment and a positive count are needed; for example (Invalid, 3) and (some
        /// fragment, 0) both report no fragments.
        /// </summary>
        public bool HasFragments => Fragment.Key != ItemFragment.Invalid && Fragment.Value > 0;

        public QuantityDictionary<StormResource> Resources { get; private set; }

        public ItemUpgradePriceRecord(int coins, QuantityDictionary<StormResource> resources)
        {
            Coins = coins;

            SetupResources(resources);
        }

        private void SetupResources(QuantityDictionary<StormResource> resources)
        {
            Resources = new QuantityDictionary<StormResource>();

            // Entries with zero or negative quantity are dropped, so a resource passed with 0 does
            // not appear in Resources, and the caller's dictionary is not kept.
            foreach (var pair in resources)
            {
                if (pair.Value > 0)
                    Resources.Set(pair.Key, pair.Value);
            }
        }

        public ItemUpgradePriceRecord(KeyValuePair<ItemFragment, int> fragment, QuantityDictionary<StormResource> resources, int coins)
        {
            Coins = coins;

            Fragment = fragment;

            SetupResources(resources);
        }

        /// <summary>
        /// Coins-only price; Resources is empty.
        /// </summary>
        public ItemUpgradePriceRecord(int coins)
        {
            Coins = coins;
            Resources = new QuantityDictionary<StormResource>();
        }

        public static ItemUpgradePriceRecord Item(int coins,
                                    StormResource resource1, int quantity1,
                                    StormResource resource2, int quantity2,
                                    StormResource resource3, int quantity3)
        {
            // The collection initializer calls Add, so passing the same resource twice throws
            // ArgumentException instead of merging the quantities.
            var dict = new QuantityDictionary<StormResource>
            {
                {resource1, quantity1},
                {resource2, quantity2},
                {resource3, quantity3},
            };

            return new ItemUpgradePriceRecord(coins, dict);
        }

        public static ItemUpgradePriceRecord Weapon(int coins,
                                           StormResource resource1, int quantity1,
                                           StormResource resource2, int quantity2,
                                           StormResource resource3, int quantity3,
                                           ItemFragment fragment, int fragmentQuantity)
        {
            var dict = new QuantityDictionary<StormResource>
            {
                {resource1, quantity1},
                {resource2, quantity2},
                {resource3, quantity3},
            };

            return new ItemUpgradePriceRecord(new KeyValuePair<ItemFragment, int>(fragment, fragmentQuantity), dict, coins);
        }

        public static ItemUpgradePriceRecord Item(QuantityDictionary<StormResource> resources, int coins)
        {
            return new ItemUpgradePriceRecord(coins, resources);
        }
    }
}
