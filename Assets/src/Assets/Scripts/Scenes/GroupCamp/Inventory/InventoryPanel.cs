/*
 * Runs the inventory view for one selected unit. ShowPanelFor shows or hides the pivot and stores
 * the unit. For a unit, it raises the activation events, clears the five equipment slots, loads
 * the unit's picked items into them, fills the info list and subscribes to unit info updates, so
 * later data reloads the same view. Choosing another unit through ChangeUnitLogic either spawns it
 * in the old unit's place or swaps two scene units' parents, then shows the panel again and
 * notifies the player object. DressUpItem replaces one dressed item after an upgrade. All these
 * paths share model and selectedUnit.
 */
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using Assets.Scripts.Scenes.GroupCamp.Inventory.Events;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity.Audio;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Player.Units.Inventory;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.Inventory
{
    /// <summary>
    /// Отвечает за отображение окна инвентаря игрока.
    /// Окно инвентаря игрока содержит: панельки с информацией о юните, списке умений юнита, а так же кнопку выбора юнита.
    /// 
    /// </summary>
    public class InventoryPanel : MonoBehaviour
    {
        public GameObject PanelPivot;

        public UnityEvent OnUnitPanelDeactivated;

        public UnityEvent OnInventorySave;

        public Events.ItemDtoEvent OnItemPanelActivated;

        public DressedItemSlot WeaponSlot;
        public DressedItemSlot ArmorSlot;
        public DressedItemSlot GloveSlot;
        public DressedItemSlot HelmetSlot;
        public DressedItemSlot BootsSlot;

        GameUnit selectedUnit;

        public Events.ItemDtoEvent OnItemLoadIntoSlot;

        public Events.GameUnitEvent OnUnitPanelActivated;

        public UnityEvent OnPanelActivated;

        public UnityEvent OnPanelDeactivated;

        public Animator BagAnimator;

        [SerializeField]
        private BasicUnitInfoList unitInfoList;

        [SerializeField]
        private BasicItemInfoList itemInfoList;

        [SerializeField]
        private AudioProxy AudioProxiBtnChangeUnit;

        [SerializeField]
        private AudioClip AudioClipBtnChangeUnit;

        public ChangeUnitLogic ChangeUnitLogic;

        /// <summary>
        /// Activating the pivot in Awake makes the panel start visible until Hide or ShowPanelFor
        /// with null hides it.
        /// </summary>
        void Awake()
        {
            PanelPivot.SetActive(true);
        }

        /// <summary>
        /// While the unit chooser is open, this only closes the chooser and activates the current
        /// unit's panel again; saving, hiding and the camera reset happen only on a press with the
        /// chooser closed.
        /// </summary>
        public void SaveInventory()
        {

            if (ChangeUnitLogic.IsPanelActive())
            {
                ChangeUnitLogic.ClosePanel();
                ActivateUnitPanel(selectedUnit);
                return;
            }

            OnInventorySave.Invoke();
            Hide();
            CameraTracker.Reset();
        }

        /// <summary>
        /// Отображает окно с базовой прокачкой юнита.
        /// </summary>
        public void ShowSkillCollectionPanel()
        {
            // Uses the character of the unit last loaded by ReloadUnitInfoList.
            ApiWindowManager.ShowSkillCollectionPanel(model.Character);
        }

        StormUnitDto model;

        /// <summary>
        /// Загружает вещь в указанный слот для вещей.
        /// </summary>
        private void LoadItemInternal(StormItem item, GameObject parent)
        {
            GameObject new_item = DressHelper.LoadItem(item)
                .InstantiateWithFitTo(parent);

            GameObject new_item_prefab = PrefabList.InstantiateUsingPrefabName(PrefabName.InventoryItem, new_item);


            BaseBuilder builder = new_item.GetComponent<BaseBuilder>();

            // Отцентруем иконку по клипу
            new_item.transform.localPosition = Vector3.zero;
            new_item_prefab.transform.localPosition = Vector3.zero; 

            // The builder receives the domain item, and the InventoryItem gets the builder and
            // this panel, which its Clicked handler and the craft window rely on.
            if (builder != null)
            {
                builder.DomainModel = item;
                InventoryItem inv_item = new_item_prefab.GetComponent<InventoryItem>();
                if (inv_item != null)
                {
                    inv_item.AttachedItem = builder;
                    inv_item.Panel = this;
                }
                // SetNativeSize resizes the image to the sprite's own pixel size.
                if (builder.Icon != null)
                {
                    Image img = new_item_prefab.GetComponent<Image>();
                    if (img != null)
                    {
                        img.sprite = builder.Icon;
                        img.SetNativeSize();
                    }
                }
            }

        }

        /// <summary>
        /// Removes the handlers added in OnEnable and ShowPanelFor, so a disabled panel gets
        /// neither unit changes nor info updates.
        /// </summary>
        public void OnDisable()
        {
            ChangeUnitLogic.OnUnitChange -= OnUnitChanged;
            ChangeUnitLogic.OnChangeUnitClick.RemoveListener(OnChandeUnitClick);
            
            GameWorld.Instance.Player.OnUnitInfoUpdated -= OnUnitInfoUpdated;
        }

        void OnChandeUnitClick()
        {
            AudioProxiBtnChangeUnit.PlayClip(AudioClipBtnChangeUnit);
        }
                
        /// <summary>
        /// c is the character picked in the chooser; its DTO is taken from the player's available
        /// units, and its GameUnit from the scene if one exists.
        /// </summary>
        void OnUnitChanged(object sender, StormCharacter c)
        {
            GameObject prev_place =  selectedUnit.transform.parent.gameObject;

            StormCharacter prev_char = selectedUnit.Character;
            StormUnitDto new_char = GameWorld.Instance.Player.PlayerInfo.AvailableUnits.FirstOrDefault(t => t.Character == c);

            GameUnit new_unit = StormObjectLocator.FindGameUnitOnScene(c);
            // When the unit is not on the scene, it is spawned under the old unit's parent and the
            // old unit is destroyed. When it is, the two units swap parents and both are reset to
            // local zero, so each stands at the other's former spot.
            if (new_unit == null)
            {
                new_unit = GameField.SpawnUnit(prev_place, new_char);
                GameObject.Destroy(selectedUnit.gameObject);
            }
            else
            {
                var new_place = new_unit.gameObject.transform.parent;
                new_unit.transform.SetParent(selectedUnit.gameObject.transform.parent);
                selectedUnit.gameObject.transform.SetParent(new_place);

                var new_pos = Vector3.zero;
                new_unit.gameObject.transform.localPosition = new_pos;
                selectedUnit.gameObject.transform.localPosition = new_pos;
            }
            
            
            // Both branches continue here: the camera follows the new unit, which is set up from
            // its DTO, shown in the panel, animated and shown in the faces panel.
            CameraTracker.TrackObject(new_unit.gameObject);

            GameField.SetupUnitFrom(new_unit.gameObject, new_char);

            ShowPanelFor(new_unit); 
            new_unit.PlayBuffAnimation();
            ChangeUnitLogic.ShowFacesPanel(new_unit);

            // The player object is notified of the old and new characters only after the local
            // swap is complete.
            ReplaceCharacter change_params = new ReplaceCharacter()
            {
                NewCharacter = new_unit.Character,
                OldCharacter = prev_char
            };

            GameWorld.Instance.Player.NotifyReplaceCharacter(change_params);
        }

        /// <summary>
        /// Скрывает окно инвентаря игрока.
        /// </summary>
        public void Hide()
        {
            // Dropping the info update handler stops a hidden panel from reloading.
            GameWorld.Instance.Player.OnUnitInfoUpdated -= OnUnitInfoUpdated;
            OnPanelDeactivated.Invoke();
            PanelPivot.Hide(true);

        }

        public bool IsHidden()
        {
            return this.PanelPivot.gameObject.IsHidden();
        }

        /// <summary>
        /// Отображает окно инвентаря для выбранного юнита.
        /// </summary>
        public void ShowPanelFor(GameUnit unitToShow)
        {
            var unitSelected = unitToShow != null;
            // A null unit hides the pivot and clears selectedUnit, which also makes
            // OnUnitInfoUpdated ignore later updates.
            PanelPivot.Hide(!unitSelected);
            selectedUnit = unitToShow;

            if (unitSelected)
            {
                ActivatePanel(unitToShow);
                // Unsubscribes first, so showing again while open keeps a single handler.
                GameWorld.Instance.Player.OnUnitInfoUpdated -= OnUnitInfoUpdated;
                GameWorld.Instance.Player.OnUnitInfoUpdated += OnUnitInfoUpdated;
            }
        }

        /// <summary>
        /// Очищает слоты для вещей и активирует панель юнита.
        /// </summary>
        private void ActivatePanel(GameUnit unitSelected)
        {
            // Slots are cleared before reloading so that items of the previously shown unit do not
            // stay visible.
            OnPanelActivated.Invoke();
            CleanupAllSlots();
            ActivateUnitPanel(unitSelected);
        }

        void OnEnable()
        {
            ChangeUnitLogic.OnUnitChange += OnUnitChanged;
            ChangeUnitLogic.OnChangeUnitClick.AddListener(OnChandeUnitClick);
        }

        private void ActivateUnitPanel(GameUnit unit)
        {
            // SaveInventory also calls this directly when the chooser closes, reloading the
            // current unit without clearing the slots first.
            OnUnitPanelActivated.Invoke(unit);
            ReloadUnitInfoList(unit.NonBattleModel);
            itemInfoList.gameObject.SetActive(false);

        }

        private void ReloadUnitInfoList(StormUnitDto unit)
        {
            // model and selectedUnit's non-battle model both take the given DTO; each picked item
            // is then loaded by its Anchor into the matching slot.
            model = unit;
            selectedUnit.SetupNonBattleModel(unit);
            foreach (StormItemDto item in model.PickedItems)
            {
                LoadItemIntoSlot(item.Anchor);
            }
            unitInfoList.ShowUnitInfoFor(model);
        }

        private void CleanupAllSlots()
        {
            // Each of the five item types maps to one slot field, and clearing destroys that
            // slot's child objects.
            this.GetSlotByItemType(ItemType.BodyArmor).Clear();
            this.GetSlotByItemType(ItemType.Boots).Clear();
            this.GetSlotByItemType(ItemType.Gloves).Clear();
            this.GetSlotByItemType(ItemType.Helmet).Clear();
            this.GetSlotByItemType(ItemType.PrimaryWeapon).Clear();

        }

        /// <summary>
        /// По наименованию вещи загружает вещь и определяет ей слот.
        /// </summary>
        private void LoadItemIntoSlot(StormItem item)
        {
            // The slot is chosen by the item's shared type; a type outside the five slot types
            // yields null and only a warning is logged.
            DressedItemSlot dressedSlot = GetSlotByItemType(item.ToSharedItem().ItemType);
            if (dressedSlot != null)
            {
                // Order matters: setting up the slot removes its old children before the new item
                // object is placed under it, and listeners then hear which slot received which
                // item.
                dressedSlot.SetupFromItem(item);
                LoadItemInternal(item, dressedSlot.SlotForItem);
                OnItemLoadIntoSlot.Invoke(dressedSlot.gameObject, item);
            }
            else
            {
                Debug.LogWarning("Unknown slot for:" + item.ToString());
            }

        }

        /// <summary>
        /// Возвращает слот для вещей по типу вещи.
        /// </summary>
        private DressedItemSlot GetSlotByItemType(ItemType type)
        {
            // The if statements are independent checks; a type that matches none of them returns
            // null.
            DressedItemSlot dressedSlot = null;
            if (type == ItemType.Gloves)
            {
                dressedSlot = this.GloveSlot;
            }
            if (type == ItemType.BodyArmor)
            {
                dressedSlot = this.ArmorSlot;
            }
            if (type == ItemType.Boots)
            {
                dressedSlot = this.BootsSlot;
            }
            if (type == ItemType.Helmet)
            {
                dressedSlot = this.HelmetSlot;
            }
            if (type == ItemType.PrimaryWeapon)
            {
                dressedSlot = this.WeaponSlot;
            }

            return dressedSlot;
        }


        void OnUnitInfoUpdated(object sender, StormUnitDto unit)
        {
            // Updates are ignored while the pivot is inactive, while no unit is selected, and for
            // any character other than the one shown.
            if (!this.PanelPivot.activeInHierarchy || selectedUnit == null)
            {
                return;
            }
            if (model != null && model.Character == unit.Character)
            {

                ReloadUnitInfoList(unit);
            }
        }

        public void DressUpItem(StormItem item)
        {
            GameObject unit = selectedUnit.gameObject;
            ItemType item_type = item.ToSharedItem().ItemType;

            // If the unit wears nothing of this item type, the method returns with no change.
            // Otherwise the old item of that type is taken off, the new one is loaded and dressed,
            // the slot is reloaded and the buff animation plays.
            GameObject prefab = DressHelper.DressedItemsByStormItem(unit,item_type).FirstOrDefault();
            if (prefab == null)
            {
                return;
            }

            DressHelper.UndressByStormItem(unit,item_type);

            GameObject new_item = DressHelper.LoadItem(item);
            DressHelper.DressUpItem(unit,new_item.GetComponent<BaseBuilder>());
            this.LoadItemIntoSlot(item);

            unit.GetComponent<GameUnit>().PlayBuffAnimation();
        }
    }
}
