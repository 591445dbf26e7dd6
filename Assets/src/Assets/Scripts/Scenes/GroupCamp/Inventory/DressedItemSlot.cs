/*
 * Keeps one equipment slot's animator in step with its item and the player's resources.
 * SetupFromItem stores the item, removes the slot's old child objects and wires the upgrade
 * button; the panel then places the item object into SlotForItem. While the slot is enabled, each
 * resources update repaints the MaxLevel and CanUpgrade flags, so the upgrade pulse follows
 * changes in coins or materials.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Entities.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory
{
    /// <summary>
    /// Представляет слот для вещей, например, оружия или брони. 
    /// В зависимости от текущего состояния слота визуальный код должен меняться, 
    /// например должна пульсировать анимация для готового к прокачке предмета.
    /// </summary>
    public class DressedItemSlot : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private ItemLevel levelLoader;

        [SerializeField]
        public GameObject SlotForItem;

        StormItem model;

        [SerializeField]
        private Button UpgradeButton;

        private void OnDisable()
        {
            // Unsubscribing mirrors OnEnable, so a disabled or destroyed slot no longer receives
            // resource events.
            GameWorld.Instance.Resources.OnResourcesUpdated -= Resources_OnResourcesUpdated;
        }

        private void OnEnable()
        {
            GameWorld.Instance.Resources.OnResourcesUpdated += Resources_OnResourcesUpdated;
        }

        void Resources_OnResourcesUpdated(object sender, StormTypes.Messages.FromServer.Resources.ResourcesSnapshotDto e)
        {
           RepaintModel();
        }

        public void SetupFromItem(StormItem item)
        {
            model = item;
            SlotForItem.DestroyAllChildrens();
            RepaintModel();

            // Old listeners are removed first, so calling setup again leaves a single click
            // handler.
            UpgradeButton.onClick.RemoveAllListeners();
            
            UpgradeButton.onClick.AddListener(delegate
            {
                // The InventoryItem is looked up among the children at click time, so the button
                // does nothing until an item object carrying one has been placed under this slot.
                InventoryItem inventoryItem = GetComponentInChildren<InventoryItem>();
                if (inventoryItem != null)
                {
                    if (!model.IsCurrentlyMaxItemLevelReached())
                    {
                        inventoryItem.Clicked();
                    }
                }
            }
            );

        }

        private void RepaintModel()
        {
            if (model == StormItem.Invalid)
            {
                return;
            }

            animator.SetBool("MaxLevel", model.IsCurrentlyMaxItemLevelReached());
            // CanUpgrade needs enough resources, the whole set dressed, and a level below the
            // current max. For example, enough resources with the max level reached gives false.
            animator.SetBool("CanUpgrade", model.HasEnoughResourcesToUpgrade() && model.IsAllSetDressedUp() && !model.IsCurrentlyMaxItemLevelReached());
        }

        public void Clear()
        {
            // Only the child objects are removed; model stays, so later resource updates still
            // repaint the flags for the previous item.
            SlotForItem.DestroyAllChildrens();
        }
    }
}
