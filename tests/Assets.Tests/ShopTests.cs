using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using Assets.Scripts.Scenes.Shop;
using Assets.Scripts.Shared.InfoLayer;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Shop;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Assets.Tests.Game;
using Object = UnityEngine.Object;

namespace Assets.Tests
{
    public class ShopTests
    {
        private static readonly Sprite AxeIcon = Sprite.Create(null, new Rect(), Vector2.zero);
        private static readonly Sprite ChestIcon = Sprite.Create(null, new Rect(), Vector2.zero);
        private static int activated;

        private static GameObject Node(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            return Node(parent, name).AddComponent<T>();
        }

        private static void SetTexts(object target, params string[] names)
        {
            foreach (var name in names)
            {
                Set(target, name, Child<Text>(((Component)target).gameObject, name));
            }
        }

        private static void Tap(Component c)
        {
            c.GetComponent<Button>().OnPointerClick(new PointerEventData(null));
        }

        private static ConfirmationWindow Dialog()
        {
            return Object.FindObjectOfType<ConfirmationWindow>();
        }

        /// <summary>
        /// One row of the daily shop, as the shop prefab holds it.
        /// </summary>
        private static DailyShopItem Row(GameObject shop, string name)
        {
            var row = Child<DailyShopItem>(shop, name);
            SetTexts(row, "TitleText", "AmounText", "PriceText");
            Set(row, "IconImage", Child<Image>(row.gameObject, "Icon"));
            var buy = Child<Button>(row.gameObject, "Buy");
            Set(row, "BuyButton", buy);
            Set(row, "BuyButtonGameObject", buy.gameObject);
            return row;
        }

        /// <summary>
        /// The signed-in world with its first state pumped (the name request comes last), the
        /// canvases, the prefabs of the shop and of the windows it opens, and the scene's shop button
        /// wired to ApiWindowManager.ShowShopWindow; the button is tapped and the open shop returned.
        /// </summary>
        private static ShopScene OpenShop()
        {
            SignedIn();
            new GameObject("MainCanvas") { tag = "MainCanvas" };
            new GameObject("OverlayCanvas") { tag = "OverlayCanvas" };
            Resources.Register(PrefabList.PathOf("FullScreenShadow"), EngineLoop.NewPrefab("FullScreenShadow"));

            var confirm = EngineLoop.NewPrefab("ConfirmWindow").AddComponent<ConfirmationWindow>();
            Set(confirm, "animator", confirm.gameObject.AddComponent<Animator>());
            SetTexts(confirm, "confirmationText", "OkButtonText", "YesButtonText", "CancelButtonText");
            confirm.OnOkClick = new UnityEvent();
            confirm.OnCancelClick = new UnityEvent();
            Child<Button>(confirm.gameObject, "Ok").onClick.AddPersistentListener(confirm.OkClick);
            Resources.Register(PrefabList.PathOf("ConfirmWindow"), confirm.gameObject);

            var pending = EngineLoop.NewPrefab("InAppPendingWindow").AddComponent<InAppPendingWindow>();
            Set(pending, "animator", pending.gameObject.AddComponent<Animator>());
            Resources.Register(PrefabList.PathOf("InAppPendingWindow"), pending.gameObject);

            var chest = EngineLoop.NewPrefab("ChestInfoWindow").AddComponent<ChestInfoWindow>();
            SetTexts(chest, "TitleText", "Money", "Scrols", "Resources", "Fragments", "PriceText");
            Set(chest, "Icon", Child<Image>(chest.gameObject, "Icon"));
            Set(chest, "Icons", new[] { ChestType.MasterChest, ChestType.WarriorsChest }.Select(t => new ChestIcons { Type = t, Icon = ChestIcon }).ToList());
            foreach (var name in new[] { "MoneyGO", "ScrolsGO", "MaterialsGO", "FragmentsGO" })
            {
                Set(chest, name, Node(chest.gameObject, name));
            }
            var axe = Node(Get<GameObject>(chest, "FragmentsGO"), "Axe");
            axe.SetActive(false);
            Set(chest, "FragmentsGameObject", new List<ItemFragmentGameObject> { new ItemFragmentGameObject { Fragment = ItemFragment.Axe, Pivot = axe } });
            Child<Button>(chest.gameObject, "Buy").onClick.AddPersistentListener(chest.BuyChest);
            Resources.Register(PrefabList.PathOf("ChestInfoWindow"), chest.gameObject);

            var shop = EngineLoop.NewPrefab("Shop").AddComponent<ShopScene>();
            shop.OnShopActivated = new UnityEvent();
            shop.OnShopDeactivated = new UnityEvent();
            activated = 0;
            shop.OnShopActivated.AddPersistentListener(() => activated++);
            Set(shop, "FragmentSlotGameObject", Row(shop.gameObject, "Fragment").gameObject);
            Set(shop, "FragmentIcons", new List<ItemFragmentIconMap> { new ItemFragmentIconMap { Fragment = ItemFragment.Axe, Icon = AxeIcon } });
            Set(shop, "ResourceSlots", new List<ItemResourceSlot> { new ItemResourceSlot { Resource = StormResource.Iron, Obj = Row(shop.gameObject, "Iron").gameObject } });
            var money = Child<MoneyInfo>(shop.gameObject, "Money");
            money.CopperCoins = Child<Text>(money.gameObject, "Coins");
            money.Crystals = Child<Text>(money.gameObject, "Crystals");
            Set(money, "animator", money.gameObject.AddComponent<Animator>());
            Set(money, "ReceivedCoins", Child<Text>(money.gameObject, "Received"));
            foreach (var type in new[] { ChestType.MasterChest, ChestType.WarriorsChest })
            {
                var slot = Child<ChestSlot>(shop.gameObject, type.ToString());
                Set(slot, "CurenType", type);
                Set(slot, "TitleText", Child<Text>(slot.gameObject, "Title"));
                Get<Text>(slot, "TitleText").text = type.ToString();
                slot.gameObject.AddComponent<Button>().onClick.AddPersistentListener(slot.ShowInfoWnd);
            }
            Child<Button>(shop.gameObject, "Bucket").onClick.AddPersistentListener(shop.ExchangeMushroomsToCoinsBucket);
            var inApp = Child<Button>(shop.gameObject, "InApp");
            inApp.onClick.AddPersistentListener(shop.OnInAppButtonClick);
            var iap = inApp.gameObject.AddComponent<IAPButton>();
            iap.productId = "mushrooms.pack";
            iap.onPurchaseComplete.AddPersistentListener(shop.InAppPurchaseSuccess);
            iap.onPurchaseFailed.AddPersistentListener(shop.InAppPurchasePurchaseFailed);
            Resources.Register(PrefabList.PathOf("Shop"), shop.gameObject);

            var windows = new GameObject("Windows").AddComponent<ApiWindowManager>();
            var shopButton = new GameObject("ShopButton").AddComponent<Button>();
            shopButton.onClick.AddPersistentListener(windows.ShowShopWindow);
            EngineLoop.RunFrame();
            Tap(shopButton);
            EngineLoop.RunFrame();
            return Object.FindObjectOfType<ShopScene>();
        }

        private static T Part<T>(Component root, string name) where T : Component
        {
            return root.GetComponentsInChildren<T>(true).Single(c => c.name == name);
        }

        [Fact]
        public void ShopWindowShowsTheDailyOfferChestsAndMoney()
        {
            var shop = OpenShop();

            Assert.Equal("OverlayCanvas", shop.transform.parent.name);
            Assert.Equal(1, activated);
            var fragment = Part<DailyShopItem>(shop, "Fragment");
            Assert.Equal(ItemFragment.Axe.ToLocalizedString(), Get<Text>(fragment, "TitleText").text);
            Assert.Equal("2", Get<Text>(fragment, "AmounText").text);
            Assert.Equal("100", Get<Text>(fragment, "PriceText").text);
            Assert.Same(AxeIcon, Get<Image>(fragment, "IconImage").sprite);
            var iron = Part<DailyShopItem>(shop, "Iron");
            Assert.Equal("5", Get<Text>(iron, "AmounText").text);
            Assert.Equal("50", Get<Text>(iron, "PriceText").text);
            Assert.Equal(2, shop.GetComponentsInChildren<ChestSlot>().Length);
            Assert.Equal("1000", Part<Text>(shop, "Coins").text);
            Assert.Equal("100", Part<Text>(shop, "Crystals").text);
        }

        [Fact]
        public void BuyingTheDailyFragmentIsConfirmedThenSent()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            var fragment = Part<DailyShopItem>(shop, "Fragment");

            Tap(Get<Button>(fragment, "BuyButton"));
            Assert.Equal(Translations.ConfirmExchangeRequest, Get<Text>(Dialog(), "confirmationText").text);
            Tap(Part<Button>(Dialog(), "Ok"));

            Assert.True(Game.Frames(() => Sent<BuyResourceRequest>(from).Any()));
            Assert.Equal(ItemFragment.Axe, Sent<BuyResourceRequest>(from).Single().Fragment);
            Assert.False(Get<GameObject>(fragment, "BuyButtonGameObject").activeSelf);
            EngineLoop.RunFrame();
            Assert.Null(Dialog());
        }

        [Fact]
        public void TooFewCoinsForTheDailyResourceOffersTheMarketWhichKeepsTheShop()
        {
            var shop = OpenShop();
            var session = Session();
            session.Player.Resources.Coins = 10;
            session.Send(session.Player.Resources);
            Assert.True(Game.Frames(() => Part<Text>(shop, "Coins").text == "10"));
            var from = Game.Server.Received.Length;

            Tap(Get<Button>(Part<DailyShopItem>(shop, "Iron"), "BuyButton"));
            Assert.Equal(Translations.NotEnoughGoldGoToShopToBuy, Get<Text>(Dialog(), "confirmationText").text);
            Assert.Equal(Translations.GoToMarket, Get<Text>(Dialog(), "OkButtonText").text);
            Tap(Part<Button>(Dialog(), "Ok"));
            EngineLoop.RunFrames(3);

            Assert.Null(Dialog());
            Assert.Same(shop, Object.FindObjectsOfType<ShopScene>().Single());
            Assert.Empty(Sent<BuyResourceRequest>(from));
        }

        [Fact]
        public void BuyingAChestShowsItsContentsThenSendsIt()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;

            Tap(Part<ChestSlot>(shop, "WarriorsChest"));
            var chest = Object.FindObjectOfType<ChestInfoWindow>();
            Assert.Equal("WarriorsChest", Get<Text>(chest, "TitleText").text);
            Assert.Equal(new[] { "4000", "2200", "0", "15", "80" },
                new[] { "Money", "Scrols", "Resources", "Fragments", "PriceText" }.Select(f => Get<Text>(chest, f).text));
            Assert.Same(ChestIcon, Get<Image>(chest, "Icon").sprite);
            Assert.False(Get<GameObject>(chest, "MaterialsGO").activeSelf);
            Assert.True(Get<List<ItemFragmentGameObject>>(chest, "FragmentsGameObject")[0].Pivot.activeSelf);

            Tap(Part<Button>(chest, "Buy"));

            Assert.True(Game.Frames(() => Part<Text>(shop, "Crystals").text == "20"));
            Assert.Equal(ChestType.WarriorsChest, Sent<BuyChestRequest>(from).Single().BuyType);
            Assert.Null(Object.FindObjectOfType<ChestInfoWindow>());
        }

        [Fact]
        public void TooFewMushroomsForAChestOffersTheMarketWhichKeepsTheChest()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            Tap(Part<ChestSlot>(shop, "MasterChest"));
            var chest = Object.FindObjectOfType<ChestInfoWindow>();

            Tap(Part<Button>(chest, "Buy"));
            Assert.Equal(Translations.NotEnoughMushroomsGoToShopToBuy, Get<Text>(Dialog(), "confirmationText").text);
            Assert.Equal(Translations.GoToMarket, Get<Text>(Dialog(), "OkButtonText").text);
            Tap(Part<Button>(Dialog(), "Ok"));
            EngineLoop.RunFrames(3);

            Assert.Null(Dialog());
            Assert.Same(chest, Object.FindObjectOfType<ChestInfoWindow>());
            Assert.Same(shop, Object.FindObjectsOfType<ShopScene>().Single());
            Assert.Empty(Sent<BuyChestRequest>(from));
        }

        [Fact]
        public void ExchangingMushroomsShowsTheCoinsReceived()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;

            Tap(Part<Button>(shop, "Bucket"));
            Assert.Equal(Translations.ConfirmExchangeRequest, Get<Text>(Dialog(), "confirmationText").text);
            Tap(Part<Button>(Dialog(), "Ok"));

            Assert.True(Game.Frames(() => Part<Text>(shop, "Coins").text == "6000"));
            Assert.Equal(MushroomToCoinPackName.Bucket, Sent<MushroomsToCoinsExchangeRequest>(from).Single().PackName);
            Assert.Equal(TextFormatter.ToStringQuantity(5000), Part<Text>(shop, "Received").text);
            Assert.Contains("CoinsReceived", Part<Animator>(shop, "Money").ActiveTriggers);
        }

        [Fact]
        public void UnpaidInAppPurchaseClosesThePendingWindowAndReportsTheFailure()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            AppMetrica.RecordedEvents.Clear();

            Tap(Part<Button>(shop, "InApp"));
            var pending = Object.FindObjectOfType<InAppPendingWindow>();
            Assert.StartsWith("Zone_", pending.transform.parent.name);

            EngineLoop.RunFrames(3);

            Assert.Null(Object.FindObjectOfType<InAppPendingWindow>());
            Assert.Contains(AppMetrica.RecordedEvents, e => e.StartsWith("InAppPurchaseFailed:") && e.EndsWith(PurchaseFailureReason.PaymentDeclined.ToString()));
            Assert.Empty(Sent<InAppPurchaseInfo>(from));
        }

        [Fact]
        public void PaidInAppPurchaseWhoseReceiptIsRefusedReachesNoServer()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            AppMetrica.RecordedEvents.Clear();
            IAPButton.IAPButtonStoreManager.TestOnlyApproveNextPurchase("{\"Store\":\"fake\"}");

            Tap(Part<Button>(shop, "InApp"));
            EngineLoop.RunFrames(3);
            Game.Frames(() => false, 20);

            Assert.Contains(EngineLoop.LogEntries, e => e.Message == "Invalid receipt, not unlocking content");
            Assert.Null(Object.FindObjectOfType<InAppPendingWindow>());
            Assert.Empty(AppMetrica.RecordedEvents);
            Assert.Empty(Sent<InAppPurchaseInfo>(from));
        }
    }
}
