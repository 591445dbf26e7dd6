/*
 * Drives the shop window: it fills the daily-offer slots from the daily shop stored on GameWorld,
 * keeps them current from update messages, and handles in-app purchase outcomes. Create builds the
 * window and fills the slots once. OnEnable and OnDisable attach and detach the update and
 * purchase-resolution handlers, so messages arrive only while the object is active. Purchases
 * share one pending window, created on demand, which later receives the store result and the
 * resolution message. Validated receipts are sent to the resources service with a JSON dump of the
 * product; mushroom exchanges go out only after the player confirms a dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared;
using FullSerializer;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Shop;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
namespace Assets.Scripts.Scenes.Shop
{
    public class ShopScene : BasicWindow
    {
        [SerializeField] protected GameObject WaiteWndow;
        [SerializeField] protected GameObject FragmentSlotGameObject;
        /// <summary>
        /// Lookup from fragment to icon; the first entry whose Fragment matches the daily fragment
        /// is used, so any later duplicates are ignored.
        /// </summary>
        [SerializeField] private List<ItemFragmentIconMap> FragmentIcons;
        /// <summary>
        /// Lookup from resource to slot object; List.Find returns the first match, and offered
        /// resources with no entry are skipped.
        /// </summary>
        [SerializeField] private List<ItemResourceSlot> ResourceSlots;
        /// <summary>
        /// Raised from OnEnable each time the object becomes active, while OnShopDeactivated fires
        /// only through ClosePanel.
        /// </summary>
        public UnityEvent OnShopActivated;
        public UnityEvent OnShopDeactivated;
        public override bool ShowOneByOneRequired
        {
            get { return false; }
        }

        public override bool ClickOutsideMustCloseWindow
        {
            get { return false; }
        }      

        /// <summary>
        /// Only deactivates the GameObject. Unlike ClosePanel, it neither raises OnShopDeactivated
        /// nor calls CloseWindow, though OnDisable still detaches the handlers.
        /// </summary>
        public void Close()
        {
            gameObject.SetActive(false);
        }

        public static ShopScene Create()
        {
            ShopScene result = CreateWindow<ShopScene>(PrefabName.Shop);
            result.UpdateSlots();
            return result;
        }

        private void UpdateSlots()
        {
            // Reads the daily shop cached on GameWorld, so that data must be loaded before Create
            // is called.
            ShopDto dayShopDto = GameWorld.Instance.DayliShop.ShopDaily;
            Debug.Log(dayShopDto.ShopDaily.DailyItemFragment);
            var fragmentSprite = FragmentIcons.FirstOrDefault(t => t.Fragment == dayShopDto.ShopDaily.DailyItemFragment).Icon;
            var fragmentSlot=FragmentSlotGameObject.GetComponent<DailyShopItem>();
            fragmentSlot.SetFragment(fragmentSprite);
            // Each offered resource is matched to its slot; an offer with no slot, or whose slot
            // object has no DailyShopItem, is skipped.
            foreach (var dayShopDtoShopDaily in dayShopDto.ShopDaily.Resources)
            {
                var currentResourceSlot =
                        ResourceSlots.Find(s => dayShopDtoShopDaily.Resource == s.Resource);
                if (currentResourceSlot == null)
                    continue;
                var dailyItem=currentResourceSlot.Obj.GetComponent<DailyShopItem>();
                if (dailyItem == null)
                    continue;
                dailyItem.SetResoource(dayShopDtoShopDaily);
            }
        }
        public override bool IsModal
        {
            get { return true; }
        }
        /// <summary>
        /// Holds one pending window per shop instance; once set, it is reused for later purchases
        /// instead of opening another.
        /// </summary>
        private InAppPendingWindow pendingWindow;
        public void ClosePanel()
        {
            OnShopDeactivated.Invoke();
            CloseWindow();
        }
        public void OnInAppButtonClick()
        {
            CreatePendingWindow();
        }

        private void CreatePendingWindow()
        {
            // This guard keeps repeated clicks from opening a second pending window.
            if (pendingWindow == null)
            {
                pendingWindow = ApiWindowManager.ShowInAppPendingWindow();
            }
        }
        private static void ReportBuyEvent(string productId)
        {

        }
        private void OnEnable() {
            // Subscribing here and unsubscribing in OnDisable keeps an inactive shop from
            // receiving messages through GameWorld's events.
            GameWorld.Instance.Resources.OnInAppPurchaseResolution += Shop_OnInAppPurchaseResolution;
            GameWorld.Instance.DayliShop.OnUpdateMessage += Shop_OnUpdateResourceView;
            OnShopActivated.Invoke();
        }

        private void OnDisable() {
            GameWorld.Instance.Resources.OnInAppPurchaseResolution -= Shop_OnInAppPurchaseResolution;
            GameWorld.Instance.DayliShop.OnUpdateMessage -= Shop_OnUpdateResourceView;
        }

        private void Shop_OnUpdateResourceView(object sender, DailyShopUpdateMessage e)
        {
            var dayShopDto = GameWorld.Instance.DayliShop.ShopDaily;
            // Invalid means the message leaves that part unchanged, so the fragment and the
            // resource are refreshed independently. The icon is looked up from the stored daily
            // shop, not from the message.
            if (e.Fragment != ItemFragment.Invalid)
            {
                var fragmentSprite = FragmentIcons.FirstOrDefault(t => t.Fragment == dayShopDto.ShopDaily.DailyItemFragment).Icon;
                var fragmentSlot = FragmentSlotGameObject.GetComponent<DailyShopItem>();
                fragmentSlot.SetFragment(fragmentSprite);
            }
            if (e.Resource != StormResource.Invalid)
            {
                var dayShopDtoShopDaily =
                    dayShopDto.ShopDaily.Resources.Find(x => x.Resource == e.Resource);
                // The slot is chosen by the message's resource, but the data shown comes from the
                // stored daily shop, so the message only selects which slot to redraw.
                var currentResourceSlot =
                    ResourceSlots.Find(s => e.Resource == s.Resource);
                if (currentResourceSlot == null)
                    return;
                var dailyItem = currentResourceSlot.Obj.GetComponent<DailyShopItem>();
                if (dailyItem == null)
                    return;
                dailyItem.SetResoource(dayShopDtoShopDaily);
            }

        }
        private void Shop_OnInAppPurchaseResolution(object sender, InAppPurchaseResolutionMessage e)
        {
            // A resolution that arrives before any pending window exists has nothing to receive it
            // and is dropped.
            if (pendingWindow != null)
            {
                pendingWindow.ProcessResolution(e);
            }
        }

        public void InAppPurchaseSuccess(Product args)
        {
            var validPurchase = true;
            var devicePlateform = 0;
            // The validator is built from the store tangle data and the bundle identifier;
            // Validate throws IAPSecurityException for a receipt it rejects.
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                AppleTangle.Data(), "com.example.game");
            try
            {

                devicePlateform = 1;
                // The parsed result is not used. Only whether Validate throws decides
                // validPurchase.
                var result = validator.Validate(args.receipt);

            }
            catch (IAPSecurityException)
            {
                Debug.Log("Invalid receipt, not unlocking content");
                pendingWindow.OnPurchaseFailed();
                validPurchase = false;
            }
            // On success, the pending window is updated first, then the whole Product is dumped to
            // JSON and sent along with its transaction id and receipt.
            if (validPurchase)
            {
                pendingWindow.OnPurchaseSuccess();
                ReportBuyEvent(args.definition.storeSpecificId);
                var dump = JsonSerialize(args);
                var inAppPurchaseInfo = new InAppPurchaseInfo
                {
                    DevicePlatform = devicePlateform,
                    TransactionId = args.transactionID,
                    Receipt = args.receipt,
                    StoreSpecificId = args.definition.storeSpecificId,
                    Dump = dump
                };
                GameWorld.Instance.Resources.NotifyInAppPurchase(inAppPurchaseInfo);
            }
        }

        private static string JsonSerialize(object args)
        {
            fsData data;
            // The config opts every member in, including non-public fields and properties with
            // non-public setters or non-auto bodies, so the dump covers the whole Product object.
            var serializer = new fsConfig()
            {
                EnablePropertySerialization = true,
                DefaultMemberSerialization = fsMemberSerialization.OptOut,
                    SerializeNonPublicSetProperties = true,
                    SerializeNonAutoProperties = true,
                    SerializeNonPublicFields = true
            };
            var fsSerializer = new fsSerializer
            {
                Config = serializer
            };
            fsSerializer.TrySerialize(args, out data);
            // CompressedJson prints the data without whitespace.
            var result = fsJsonPrinter.CompressedJson(data);
            return result;
        }

        /// <summary>
        /// Uses the same on-demand creation as the in-app button, for callers that only need the
        /// wait state shown.
        /// </summary>
        public void ShowWaiteWnd()
        {
            CreatePendingWindow();
        }

        public void InAppPurchasePurchaseFailed(Product i,PurchaseFailureReason p)
        {
            pendingWindow.OnPurchaseFailed();
            // The product and the failure reason are formatted through their ToString output into
            // the event name reported to AppMetrica.
            AppMetrica.Instance.ReportEvent(string.Format("InAppPurchaseFailed:{0} {1}",i,p));
        }

        /// <summary>
        /// Inspector-bound UnityEvents cannot pass enum arguments, so each pack gets its own
        /// parameterless entry point.
        /// </summary>
        public void ExchangeMushroomsToCoinsBarrel()
        {
            ExchangeMushroomsToCoins(MushroomToCoinPackName.Barrel);
        }

        public void ExchangeMushroomsToCoinsChest()
        {
            ExchangeMushroomsToCoins(MushroomToCoinPackName.Chest);
        }

        public void ExchangeMushroomsToCoinsBox()
        {
            ExchangeMushroomsToCoins(MushroomToCoinPackName.Box);
        }

        public void ExchangeMushroomsToCoinsBucket()
        {
            ExchangeMushroomsToCoins(MushroomToCoinPackName.Bucket);
        }

        public void ExchangeMushroomsToCoins(MushroomToCoinPackName pack)
        {
            // The request is sent only from the Yes callback; the other action is null, so
            // declining does nothing.
            ApiWindowManager.ShowDialog(StormTypes.BasicTypes.Strings.Translations.ConfirmExchangeRequest
               , ConfirmationButtons.YesNo, () =>
               {
                   GameWorld.Instance.Resources.NotifyMushroomsToCoinsExchange(
                    MushroomsToCoinsExchangeRequest.From(pack));
               }, null);
        }
        public void ShowChest(string chest)
        {
            
        }

        public void ShowChest(Chest chest)
        {
           
        }
    }
}
