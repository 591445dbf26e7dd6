/*
 * Keeps an integer quantity per key on top of Dictionary. Counts can be overwritten or increased,
 * and either operation creates a missing key. Another instance can be merged in by summing its
 * counts, and a key can be checked against a required amount.
 */
using System.Collections.Generic;

namespace StormTypes
{
    public class QuantityDictionary<TKey> : Dictionary<TKey, int>
    {
        public void Add(QuantityDictionary<TKey> d)
        {
            foreach (var pair in d)
                Increase(pair.Key, pair.Value);
        }

        public void Set(TKey key, int value)
        {
            if (ContainsKey(key))
                this[key] = value;
            else
                Add(key, value);
        }

        public void Increase(TKey key, int value)
        {
            if (ContainsKey(key))
                this[key] = this[key] + value;
            else
                Add(key, value);
        }

        public bool HasEnoughQuantity(TKey key, int quantity)
        {
            // A missing key fails the check even when the requested quantity is zero or negative.
            if (!ContainsKey(key))
                return false;

            return this[key] >= quantity;
        }
    }
}
