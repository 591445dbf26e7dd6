/*
 * Shows awarded items one at a time. From creates the window and shows the first item, and each
 * click on the window advances to the next, destroying the window after the last. Items are sorted
 * by Unit, and the unit model under UnitSlot is respawned only when the character changes.
 */
using Assets.Scripts.DressBuilders;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Reward;
using StormTypes.Entities;
using StormTypes.Entities.Units;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class ItemDroppedWindow : BasicWindow
    {
        [SerializeField] private Animator Animator;
        [SerializeField] private Image ItemImage;
        [SerializeField] private GameObject UnitSlot;
        [SerializeField] private Text ItemName;

        /// <summary>
        /// Walks the sorted award items and is disposed once exhausted.
        /// </summary>
        private IEnumerator<ItemAwardDto> enumerator;
        private StormUnitDto prevUnit;
        public UnityEvent OnItemReceived;

        public ItemDroppedWindow()
        {

        }

        private void ShowItem(StormEntityDto entity)
        {
            ItemName.text = entity.ShortName;
            // The builder is looked up with the entity uid as a game id. If none is found, the
            // name still changes but the image keeps its previous sprite and no Drop animation
            // plays. OnItemReceived fires in both cases.
            var item = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.LoadUsingGameId<BaseBuilder>(entity.uid.ToString());
            if (item != null)
            {
                Animator.SetTrigger("Drop");
                ItemImage.sprite = item.Icon;
            }
            OnItemReceived.Invoke();
        }

        public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (!ShowNextItem())
            {
                GameObject.DestroyObject(gameObject);
            }
        }

        public static BasicWindow From(ItemsAwardDto award)
        {
            var wnd = CreateWindow<ItemDroppedWindow>(PrefabName.ItemDropped);
            wnd.SetupFrom(award);

            return wnd;
        }

        private void SetupFrom(ItemsAwardDto award)
        {
            enumerator = award.Items.OrderBy(t => t.Unit).GetEnumerator();
            ShowNextItem();
        }

        private bool ShowNextItem()
        {
            if (!enumerator.MoveNext())
            {
                enumerator.Dispose();
                return false;
            }
            var currentItem = enumerator.Current;
            // A null entry counts as the end: ShowNextItem reports false, and on a click the
            // window is destroyed.
            if (currentItem == null)
                return false;

            ShowItem(currentItem.Item);
            // Items with no unit, or for the same character as the last spawned unit, keep the
            // current unit display.
            if (currentItem.Unit == null || ((prevUnit != null) && prevUnit.Character == currentItem.Unit.Character))
            {
                return true;
            }

            this.UnitSlot.DestroyAllChildrens();
            GameField.SpawnUnitOnCanvas(currentItem.Unit, this.UnitSlot, true);
            prevUnit = currentItem.Unit;
            return true;
        }
    }
}
