/*
 * SharedItemBlock is the base for fixed per-item data, and ItemToSharedItemBlock keeps one
 * instance of each subclass in a static dictionary keyed by StormItem. The static constructor
 * fills it by reflection before first use; afterwards every lookup only reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using StormTypes.SharedFormulas.Items;

namespace StormTypes.Entities.Items
{
    public abstract class SharedItemBlock
    {
        public abstract int Level { get; protected set; }
        public virtual bool IsShootingWeapon { get; protected set; } = false;
        public abstract ItemType ItemType { get; protected set; }
        
        public virtual int AttackRate { get; protected set; } = 0;
        public virtual int HealthBonus { get; protected set; } = 0;

        public abstract StormCharacter Owner { get; protected set; }
        public abstract StormItem Anchor { get; protected set; }
        
        protected abstract LanguageToStringTable ShortName { get; }

        /// <summary>
        /// ShortName is protected, so this is the only public way to get an item's text.
        /// </summary>
        public string GetVisibleName(StormSystemLanguage lng)
        {
            return ShortName.ToString(lng);
        }
    }

    public static class ItemToSharedItemBlock
    {
        private static readonly Dictionary<StormItem, SharedItemBlock> Cache;

        /// <summary>
        /// The Where is deferred, so the cache is filtered each time the result is enumerated, in
        /// dictionary enumeration order.
        /// </summary>
        public static IEnumerable<SharedItemBlock> ToAvailableItems(this StormCharacter character)
        {
            return Cache.Values.Where(t => t.Owner == character);
        }
        
        /// <summary>
        /// With no match, FirstOrDefault yields a default pair whose Value is null, so callers get
        /// null.
        /// </summary>
        public static SharedItemBlock GetItem(StormCharacter owner, int level, ItemType itemType)
        {
            return Cache.FirstOrDefault(t => 
                t.Value.ItemType == itemType && 
                t.Value.Level == level &&
                t.Value.Owner == owner
                ).Value;
        }

        public static bool IsItemHasMaxPossibleLevel(this StormItem currentItem)
        {
            // ToSharedItem returns null for an item not in the cache, so the item must be
            // registered or reading Level throws.
            return currentItem.ToSharedItem().Level >= ItemsSharedFormulas.ItemMaxPossibleLevel;
        }

        public static StormItem GetNextLevelItem(this StormItem currentItem)
        {
            var shared = currentItem.ToSharedItem();
            // Seeks the same owner and slot one level higher; with no match, the default pair's
            // Key, the default StormItem value, comes back.
            return Cache.FirstOrDefault(t => 
                t.Value.ItemType == shared.ItemType && 
                t.Value.Level == shared.Level + 1 &&
                t.Value.Owner == shared.Owner
                ).Key;
        }

        static ItemToSharedItemBlock()
        {
            Cache = new Dictionary<StormItem, SharedItemBlock>();

            var types = typeof(SharedItemBlock).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(SharedItemBlock)));
            
            foreach (var type in types)
            {
                var shared = Activator.CreateInstance(type) as SharedItemBlock;
                // Dictionary.Add throws on a duplicate Anchor, which would fail the whole type
                // initialization.
                if (shared != null) Cache.Add(shared.Anchor, shared);
            }
        }

        public static SharedItemBlock ToSharedItem(this StormItem s)
        {
            if (Cache.ContainsKey(s)) return Cache[s];
            return null;
        }
    }
}
