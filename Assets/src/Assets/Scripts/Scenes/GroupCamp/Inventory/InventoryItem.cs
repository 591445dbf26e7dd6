/*
 * Opens the upgrade window for a dressed item when it is clicked. AttachedItem and Panel are set
 * by the inventory panel that places the item. A click on an item already at its current max level
 * shows a message instead of the window.
 */
using Assets.Scripts.Scenes.GroupCamp.Inventory.Craft;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory
{
    /// <summary>
    /// Представляет вещь, надетую на юнита. Может нести внутри себя игровую информацию о вещи.
    /// При щелчке по вещи должно открываться окно её улучшения.
    /// </summary>
    public class InventoryItem : MonoBehaviour
    {
        [SerializeField]
        public GameObject CraftWindow;

        public Assets.Scripts.DressBuilders.BaseBuilder AttachedItem;
        public InventoryPanel Panel;

        public void Clicked()
        {
            // Two messages apply: if the item has reached its highest possible level, that is
            // reported; otherwise the message says the character level is too low.
            if (AttachedItem.DomainModel.IsCurrentlyMaxItemLevelReached())
            {
                ApiWindowManager.ShowMessage(
                      AttachedItem.DomainModel.IsItemHasMaxPossibleLevel() 
                    ? Translations.MaxLevelEquipment
                    : Translations.CharacterLevelTtooLow);
                return;
            }

            CraftWindowLogic craft_window= ApiWindowManager.InstantiateAsOverlayFullScreen<CraftWindowLogic>(CraftWindow);
            // SetupFrom must follow instantiation, because the window reads the item from the
            // builder and keeps the panel for redressing after an upgrade.
            craft_window.SetupFrom(Panel, AttachedItem);
        }
    }
}
