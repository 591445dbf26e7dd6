/*
 * Answers upgrade questions about an item for the current player and loads item icons. The level
 * checks compare the item's shared-form level with the global cap and with the level of the
 * player's unit that the item maps to. The resource check prices the next-level item and asks the
 * player's resources whether they cover that price. Icons come from a prefab keyed by the item's
 * string form, and the DTO overload routes through its Anchor.
 */
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormApi.EventProcessing;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.SharedFormulas.Items;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Extensions
{
    public static class ItemExtensions
    {
        /// <summary>
        /// Order of checks: at the global cap the result is true; otherwise a unit holding a full
        /// set of same-level items is never capped; otherwise the unit's level is the cap. Example:
        /// item 5 and unit 5 give true, but false if the unit has the full set.
        /// </summary>
        public static bool IsCurrentlyMaxItemLevelReached(this StormItem i)
        {
            var itm = i.ToSharedItem();

            if (itm.Level >= ItemsSharedFormulas.ItemMaxPossibleLevel)
                return true;

            var unit = GameWorld.Instance.Player.GetUnitBy(itm);

            if (unit.HasFullSetOfSameLevelItems)
                return false;

            return itm.Level >= unit.Level;
        }

        public static bool IsAllSetDressedUp(this StormItem i)
        {
            var itm = i.ToSharedItem();
            var unit = GameWorld.Instance.Player.GetUnitBy(i);

            // Equal levels count as dressed up: unit 4 with item 4 gives true, and unit 3 with
            // item 4 gives false.
            return unit.Level >= itm.Level;
        }

        public static bool HasEnoughResourcesToUpgrade( this StormItem i)
        {
            // The next-level item and its price are looked up before the Invalid check, so they are
            // computed even for Invalid.
            var nextLvl = i.GetNextLevelItem();
            var upgradePrice = nextLvl.ToUpgradePrice();

            // An Invalid item or a null price returns false before the resources are consulted.
            if (i == StormItem.Invalid || upgradePrice == null)
                return false;

            return GameWorld.Instance.Resources.IsEnoughResourcesToPay(upgradePrice);
        }

        public static Sprite ToIcon(this StormItem item)
        {
            // Looks the prefab up by the item's ToString value as a game id and reads its
            // BaseBuilder icon; with no prefab the result is null.
            var prefab = item.ToString().LoadUsingGameId<BaseBuilder>();

            if (prefab != null)
                return prefab.Icon;

            return null;
        }

        public static Sprite ToIcon(this StormItemDto item)
        {
            return item.Anchor.ToIcon();
        }
    }
}
