/*
 * Drives the item upgrade window. SetupFrom must be called first, with the inventory panel and the
 * builder of a dressed item. It fills the current-item and next-level slots, up to three material
 * slots with their animator colour flags, and the coin price. UpgradeCurrentItem then uses the
 * stored item, next-level item and panel: it checks coins, sends the upgrade request, redresses
 * the unit through the panel and shows a splash. The window destroys itself however that path
 * ends.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Items;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using StormTypes.SharedFormulas.Items;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory.Craft
{
    public class CraftWindowLogic : MonoBehaviour
    {
        [SerializeField]
        public Text PriceText;

        [SerializeField]
        private Animator animator;
        [SerializeField]
        public ItemUpgradeSlotLogic OldItemSlot;
        [SerializeField]
        public ItemUpgradeSlotLogic NewItemSlot;
        [SerializeField]
        public Button UpgradeButton;
        [SerializeField]
        private MaterialSlotLogic[] MaterialSlots;

        StormItem model;
        StormItem nextLevelItem;
        private InventoryPanel panel;

        /// <summary>
        /// The finally block closes the window on every exit, including both early returns and any
        /// exception, so one press always ends this window.
        /// </summary>
        public void UpgradeCurrentItem()
        {
            try
            {
                // Nothing to upgrade when either item is Invalid, for example when no next level
                // exists.
                if (model == StormItem.Invalid || nextLevelItem == StormItem.Invalid)
                {
                    return;
                }

                // Only the coin part of the upgrade price is checked here; the material counts
                // shown in the slots are not consulted before the request is sent.
                if (!GameWorld.Instance.Resources.IsEnoughCoinsToPay(nextLevelItem.ToUpgradePrice()))
                {
                    ApiWindowManager.ShowNotEnoughCoinsWindow();
                    return;
                }

                GameWorld.Instance.Player.NotifyItemUpgradeRequest(ItemUpgradeRequest.Upgrade(model));
                // The panel swaps the unit's dressed item locally right after the request is sent,
                // without waiting for any reply.
                panel.DressUpItem(nextLevelItem);
                ApiWindowManager.ShowSplashAsFullScreen(NewItemCrafted.Create(nextLevelItem));
            }
            finally
            {
                CloseWindow();
            }
        }

        private void CloseWindow()
        {
            Destroy(gameObject);
        }

        public void SetupFrom(InventoryPanel ip, Assets.Scripts.DressBuilders.BaseBuilder builder)
        {
            panel = ip;
            model = builder.DomainModel;

            OldItemSlot.SetupFrom(model);

            nextLevelItem = ItemToSharedItemBlock.GetNextLevelItem(model);
            NewItemSlot.SetupFrom(nextLevelItem);

            // The price comes from the next-level item; a null record leaves the material slots
            // and PriceText as they were.
            ItemUpgradePriceRecord materialsToBuyUpgrade = nextLevelItem.ToUpgradePrice();

            if (materialsToBuyUpgrade == null)
            {
                return;
            }


            // With fragments, slot 0 shows the fragment and slots 1 and 2 show the first two
            // resources; otherwise slots 0 to 2 show the first three resources. When the list is
            // shorter, FirstOrDefault yields a default pair with a need of 0, which still goes
            // into its slot.
            if (materialsToBuyUpgrade.HasFragments)
            {
                SetupSlot(materialsToBuyUpgrade.Fragment, 0);
                SetupSlot(materialsToBuyUpgrade.Resources.FirstOrDefault(), 1);
                SetupSlot(materialsToBuyUpgrade.Resources.Skip(1).FirstOrDefault(), 2);
            }
            else
            {
                SetupSlot(materialsToBuyUpgrade.Resources.FirstOrDefault(), 0);
                SetupSlot(materialsToBuyUpgrade.Resources.Skip(1).FirstOrDefault(), 1);
                SetupSlot(materialsToBuyUpgrade.Resources.Skip(2).FirstOrDefault(), 2);
            }

            PriceText.text = materialsToBuyUpgrade.Coins.ToString();
        }

        private void SetupSlot(KeyValuePair<ItemFragment, int> material, int index)
        {
            int mat_count = GameWorld.Instance.Resources.GetAmountOf(material.Key);

            MaterialSlots[index].SetupFrom(material.Key, material.Value, mat_count);
            // Animator bools are named Slot1Green to Slot3Green, so index 0 sets Slot1Green. For
            // example, a need of 5 with 3 held sets false, and a need of 5 with 7 held sets true.
            animator.SetBool("Slot" + (index + 1) + "Green", mat_count >= material.Value);
        }

        /// <summary>
        /// Same as the fragment overload, but the held amount and the icon are looked up for a
        /// resource.
        /// </summary>
        private void SetupSlot(KeyValuePair<StormTypes.BasicTypes.Resources.StormResource, int> material, int index)
        {
            int mat_count = GameWorld.Instance.Resources.GetAmountOf(material.Key);
            animator.SetBool("Slot" + (index + 1) + "Green", mat_count >= material.Value);

            MaterialSlots[index].SetupFrom(material.Key, material.Value, mat_count);
        }
    }
}
