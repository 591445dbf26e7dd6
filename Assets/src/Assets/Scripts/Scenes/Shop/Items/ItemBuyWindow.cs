/*
 * Buy window for a single item: NewWindow lets the base class instantiate it and set up the price
 * and button, then SetupFrom keeps the item and fills the info list with its details.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;

namespace Assets.Scripts.Scenes.Shop.Items
{
    public class ItemBuyWindow : EntityBuyWindow
    {
        [SerializeField]
        private ItemBuyWindow ItemBuyPrefab;

        [SerializeField]
        private BasicItemInfoList itemInfoList;

        /// <summary>
        /// Set by SetupFrom; this is separate from the base class's entity field, which Setup fills
        /// with the same item.
        /// </summary>
        StormItemDto item;

        public static ItemBuyWindow NewWindow(StormItemDto item)
        {
            var res = InstantiateBuyWindow<ItemBuyWindow>(PrefabName.ItemBuyWindow, item);
            res.SetupFrom(item);
            return res;
        }

        void SetupFrom(StormItemDto itemDto)
        {
            item = itemDto;

            itemInfoList.ShowItemInfoFor(itemDto);
        }
    }
}
