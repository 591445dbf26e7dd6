/*
 * Base for shop buy windows: subclasses call InstantiateBuyWindow, which loads the prefab by name,
 * shows it as an overlay screen and runs Setup with the item before returning the component.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shop
{
    public abstract class EntityBuyWindow : MonoBehaviour
    {
        public Text Price;
        public Button BuyButton;

        /// <summary>
        /// Subscribers such as a sale slot hook in here to react when a purchase is reported.
        /// </summary>
        public UnityEvent OnBought = new UnityEvent();

        protected StormItemDto entity;
        
        /// <summary>
        /// The prefab must carry a T component; otherwise GetComponent yields null and the Setup
        /// call throws.
        /// </summary>
        protected static T InstantiateBuyWindow<T>(PrefabName pname, StormItemDto item) where T : EntityBuyWindow
        {
            var pref = PrefabList.LoadUsingPrefabName(pname);
            var screen = ApiWindowManager.PrefabToOverlayScreen(pref);
            var window = screen.GetComponent<T>();

            window.Setup(item);
            return window;
        }

        public void TryToBuy()
        {
            Debug.Log("BUY ITEM DISABLED RIGHT NOW");
        }

        protected void Setup(StormItemDto item)
        {
            entity = item;
            Price.text = "fixme";
            BuyButton.interactable = true;
        }
    }
}
