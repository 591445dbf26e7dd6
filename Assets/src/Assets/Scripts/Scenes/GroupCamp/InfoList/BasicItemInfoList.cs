/*
 * Fills an item info panel from a StormItemDto: owner icon, level sprite, price label, item icon,
 * attack, health and short name. ShowItemInfoFor activates the panel and runs each setup step. It
 * then raises OnItemInfoUpdated with the item's anchor and calls the OnInfoListUpdated hook, which
 * subclasses can override. Most setup steps are skipped when their UI reference is unassigned, and
 * Clear hides the images and labels again.
 */
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.Inventory.Events;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Items;
using StormTypes.Messages.FromServer.Player;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.InfoList
{
    public class BasicItemInfoList : InfoList
    {
        public ItemDtoEvent OnItemInfoUpdated;
        public ItemType It;

        [SerializeField]
        private ItemLevel ItemLevelLoader;

        [SerializeField]
        private Image itemLevel;
        [SerializeField]
        private Image ownerIcon;
        [SerializeField]
        private Image itemIcon;
        [SerializeField]
        private Text itemPrice;

        [SerializeField]
        private Text itemDescription;
        [SerializeField]
        private Text attackRate;
        [SerializeField]
        private Text healthRate;

        public void ShowItemInfoFor(BaseBuilder item)
        {
            Debug.Log("UNCOMMENT ME");
        }

        /// <summary>
        /// Matches a (GameObject, item) event signature so it can be wired as a listener; the
        /// sender is ignored.
        /// </summary>
        public void ShowItemInfo(GameObject sender, StormItemDto item)
        {
            ShowItemInfoFor(item);
        }

        public void ShowItemInfoFor(StormItemDto item)
        {
            gameObject.SetActive(true);

            SetupOwnerIcon(item);
            SetupItemLevel(item.Level);
            SetupItemPrice(item);
            SetupItemIcon(item);
            SetupItemAttack(item);
            SetupItemHealth(item);
            SetupItemDescription(item);

            OnItemInfoUpdated.Invoke(gameObject, item.Anchor);
            OnInfoListUpdated(item);
        }

        private void SetupOwnerIcon(StormItemDto item)
        {
            // Panels without an owner icon skip this step.
            if (ownerIcon == null) return;
            ownerIcon.sprite = item.Owner.ToUnitFace();
            ownerIcon.enabled = true;
        }

        private void SetupItemDescription(StormItemDto item)
        {
            var str = item.ShortName;
            // An item with no short name shows a placeholder marker instead.
            if (string.IsNullOrEmpty(str))
                str = "[!]";

            if (itemDescription != null)
            {
                itemDescription.text = str;
                itemDescription.enabled = true;
            }
            
        }

        private void SetupItemHealth(StormItemDto item)
        {
            if (healthRate != null)
            {
                healthRate.enabled = true;
                healthRate.text = item.HealthBonus.ToString();
            }
        }

        private void SetupItemAttack(StormItemDto item)
        {
            if (attackRate != null)
            {
                attackRate.text = item.AttackRate.ToString();
                attackRate.enabled = true;
            }
        }

        private void SetupItemIcon(StormItemDto item)
        {
            // The icon comes from a prefab looked up with the item's anchor as a string id. When
            // no prefab is found, the icon stays as it was.
            var prefab = PrefabList.LoadUsingGameId<BaseBuilder>(item.Anchor.ToString());
            if (prefab != null)
            {
                itemIcon.enabled = true;
                itemIcon.sprite = prefab.Icon;

                // Resizes the image to the sprite's own pixel size.
                itemIcon.SetNativeSize();
            }
        }

        private void SetupItemPrice(StormItemDto item)
        {
            if (itemPrice != null)
            {
                itemPrice.enabled = true;
                itemPrice.text = "fixme";
            }
        }

        private void SetupItemLevel(int level)
        {
            // Both the level loader and the image must be assigned. If either is missing, the
            // level image is left as it is.
            if (ItemLevelLoader != null && itemLevel != null)
            {
                itemLevel.sprite = ItemLevelLoader.GetItemSpriteByLevel(level);
                itemLevel.enabled = true;
            }
        }

        /// <summary>
        /// Empty hook, called last in ShowItemInfoFor after the event has been raised.
        /// </summary>
        protected virtual void OnInfoListUpdated(StormItemDto item)
        {
            
        }

        /// <summary>
        /// Hides the visuals without clearing their content. The attack and health labels are not
        /// touched.
        /// </summary>
        public void Clear()
        {
            if (itemIcon != null) itemIcon.enabled = false;
            if (itemLevel != null) itemLevel.enabled = false;
            if (ownerIcon != null) ownerIcon.enabled = false;
            if (itemDescription != null) itemDescription.enabled = false;
            if (itemPrice != null) itemPrice.enabled = false;
        }
    }
}
