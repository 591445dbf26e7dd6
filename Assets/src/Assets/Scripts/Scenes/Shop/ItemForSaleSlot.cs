/*
 * Shop slot that opens an item buy window on click and empties itself once that window reports a
 * purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp.InfoList;
using Assets.Scripts.Scenes.Shop.Items;
using StormTypes.BasicTypes;
using StormTypes.Entities.Items;

namespace Assets.Scripts.Scenes.Shop
{
    [RequireComponent(typeof(BasicItemInfoList))]
    public class ItemForSaleSlot : MonoBehaviour, IGameEntityDrawer, IGameEntityModel
    {

        public Image ItemIcon;

        private StormItemDto item;

        private void Awake()
        {
            // Every slot starts empty and not clickable.
            ResetToEmpty();
        }

        public void OnClick()
        {
            var buyWindow = ItemBuyWindow.NewWindow(item);
            // Each click opens a new window and adds the listener to that window's event only.
            buyWindow.OnBought.AddListener(delegate { ResetToEmpty(); });
        }

        public void ResetToEmpty()
        {
            // Disabling the Button stops it reacting to clicks; the object needs a Button
            // component, which RequireComponent does not enforce here.
            GetComponent<Button>().enabled = false;

            GetComponent<BasicItemInfoList>().Clear();

            item = null;
        }

        public void UpdateFrom(StormItemDto stormItemDto)
        {
            Debug.Log("Item Sale Disabled now");
        }

        public GameEntityId EntityId { get { throw new System.NotImplementedException("Item sale disabled now"); } }

        public bool ContainsId(GameEntityId id)
        {
            return EntityId == id;
        }
    }
}
