/*
 * Tests the shop window end to end: each test signs in, builds the shop and the windows it opens
 * by hand, taps buttons and runs engine frames, then checks both the screen and what the server
 * received. OpenShop sets up the canvases, the confirmation, pending and chest windows and the
 * shop itself, then opens the shop through the window manager's button and returns the instance
 * found in the scene. Before acting, a test notes how many messages the server already holds, so
 * Sent<T>(from) counts only the requests that test caused. The static counter activated is shared
 * by every test and is reset on each OpenShop.
 */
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
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Shop;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Player;
using StormTypes.Messages.FromServer.Shop;
using UnityEngine;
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
        /// <summary>
        /// Both sprites only mark identity: tests compare them with Assert.Same to show a window
        /// picked the icon it was handed.
        /// </summary>
        private static readonly Sprite AxeIcon = Sprite.Create(null, new Rect(), Vector2.zero);
        private static readonly Sprite ChestIcon = Sprite.Create(null, new Rect(), Vector2.zero);
        /// <summary>
        /// Counts OnShopActivated calls; OpenShop zeroes it before adding the listener, so opening
        /// the shop once must leave it at 1.
        /// </summary>
        private static int activated;

        /// <summary>
        /// Finds the open confirmation window; FindObjectOfType gives null when none is active,
        /// which is how tests see that a dialog has closed.
        /// </summary>
        private static ConfirmationWindow Dialog()
        {
            return Object.FindObjectOfType<ConfirmationWindow>();
        }

        /// <summary>
        /// One row of the daily shop, as the shop prefab holds it.
        /// </summary>
        private static DailyShopItem Row(GameObject shop, string name)
        {
            // The row is a named child of the shop, so Named<DailyShopItem> can find it later by
            // that same name.
            var row = Child(shop, name).AddComponent<DailyShopItem>();
            // Get reads these parts back by the same strings, so the names set here and the names
            // in the asserts must match exactly.
            Parts<Text>(row, "TitleText", "AmounText", "PriceText");
            Part<Image>(row, "IconImage");
            // The buy button's object is kept in its own field because tests read its activeSelf
            // to tell whether the offer can still be bought.
            Set(row, "BuyButtonGameObject", Part<Button>(row, "BuyButton").gameObject);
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
            // The canvases are found by tag; the first test expects the opened shop to sit under
            // OverlayCanvas.
            new GameObject("MainCanvas") { tag = "MainCanvas" };
            new GameObject("OverlayCanvas") { tag = "OverlayCanvas" };
            Prefab("FullScreenShadow");

            var confirm = Prefab<ConfirmationWindow>("ConfirmWindow");
            Set(confirm, "animator", confirm.gameObject.AddComponent<Animator>());
            Parts<Text>(confirm, "confirmationText", "OkButtonText", "YesButtonText", "CancelButtonText");
            confirm.OnOkClick = new UnityEvent();
            confirm.OnCancelClick = new UnityEvent();
            // Only an Ok button is wired, to OkClick; tests find it with Named and tap it to
            // accept every dialog.
            Child(confirm.gameObject, "Ok").AddComponent<Button>().onClick.AddPersistentListener(confirm.OkClick);

            var pending = Prefab<InAppPendingWindow>("InAppPendingWindow");
            Set(pending, "animator", pending.gameObject.AddComponent<Animator>());

            var chest = Prefab<ChestInfoWindow>("ChestInfoWindow");
            Parts<Text>(chest, "TitleText", "Money", "Scrols", "Resources", "Fragments", "PriceText");
            Part<Image>(chest, "Icon");
            // Both chest types map to the one ChestIcon, so whichever chest is shown, the window's
            // icon must be that sprite.
            Set(chest, "Icons", new[] { ChestType.MasterChest, ChestType.WarriorsChest }.Select(t => new ChestIcons { Type = t, Icon = ChestIcon }).ToList());
            Parts<RectTransform>(chest, "MoneyGO", "ScrolsGO", "MaterialsGO", "FragmentsGO");
            // The axe pivot starts hidden; after a WarriorsChest tap the chest test expects it
            // active, so the window itself turns it on.
            var axe = Child(Get<GameObject>(chest, "FragmentsGO"), "Axe");
            axe.SetActive(false);
            Set(chest, "FragmentsGameObject", new List<ItemFragmentGameObject> { new ItemFragmentGameObject { Fragment = ItemFragment.Axe, Pivot = axe } });
            Child(chest.gameObject, "Buy").AddComponent<Button>().onClick.AddPersistentListener(chest.BuyChest);

            var shop = Prefab<ShopScene>("Shop");
            shop.OnShopActivated = new UnityEvent();
            shop.OnShopDeactivated = new UnityEvent();
            // Zeroed before the listener is added because the field is static and would otherwise
            // carry counts over from earlier tests.
            activated = 0;
            shop.OnShopActivated.AddPersistentListener(() => activated++);
            Set(shop, "FragmentSlotGameObject", Row(shop.gameObject, "Fragment").gameObject);
            Set(shop, "FragmentIcons", new List<ItemFragmentIconMap> { new ItemFragmentIconMap { Fragment = ItemFragment.Axe, Icon = AxeIcon } });
            // Iron is the only resource with a slot, so the shop has one resource row, found by
            // the name "Iron".
            Set(shop, "ResourceSlots", new List<ItemResourceSlot> { new ItemResourceSlot { Resource = StormResource.Iron, Obj = Row(shop.gameObject, "Iron").gameObject } });
            var money = Child(shop.gameObject, "Money").AddComponent<MoneyInfo>();
            Parts<Text>(money, "CopperCoins", "Crystals");
            Set(money, "animator", money.gameObject.AddComponent<Animator>());
            Part<Text>(money, "ReceivedCoins");
            // One slot per chest type, each named after its type so tests can tap "MasterChest" or
            // "WarriorsChest"; the first test counts exactly these two.
            foreach (var type in new[] { ChestType.MasterChest, ChestType.WarriorsChest })
            {
                var slot = Child(shop.gameObject, type.ToString()).AddComponent<ChestSlot>();
                Set(slot, "CurenType", type);
                Part<Text>(slot, "TitleText").text = type.ToString();
                slot.gameObject.AddComponent<Button>().onClick.AddPersistentListener(slot.ShowInfoWnd);
            }
            Child(shop.gameObject, "Bucket").AddComponent<Button>().onClick.AddPersistentListener(shop.ExchangeMushroomsToCoinsBucket);
            // The in-app button has a click handler on the shop and an IAPButton for
            // "mushrooms.pack", whose completion and failure reach the shop through the two
            // listeners below.
            var inApp = Child(shop.gameObject, "InApp").AddComponent<Button>();
            inApp.onClick.AddPersistentListener(shop.OnInAppButtonClick);
            var iap = inApp.gameObject.AddComponent<IAPButton>();
            iap.productId = "mushrooms.pack";
            iap.onPurchaseComplete.AddPersistentListener(shop.InAppPurchaseSuccess);
            iap.onPurchaseFailed.AddPersistentListener(shop.InAppPurchasePurchaseFailed);

            var windows = new GameObject("Windows").AddComponent<ApiWindowManager>();
            var shopButton = new GameObject("ShopButton").AddComponent<Button>();
            shopButton.onClick.AddPersistentListener(windows.ShowShopWindow);
            // One frame before the tap lets the new objects start up; the frame after it lets
            // ShowShopWindow open the shop.
            EngineLoop.RunFrame();
            Tap(shopButton);
            EngineLoop.RunFrame();
            // The shop is looked up in the scene after the tap; the market tests confirm with
            // Single that only one ShopScene is there.
            return Object.FindObjectOfType<ShopScene>();
        }

        /// <summary>
        /// The T under root on the object of that name.
        /// </summary>
        private static T Named<T>(Component root, string name) where T : Component
        {
            // Inactive children are searched too; Single throws unless exactly one component of
            // type T carries that name.
            return root.GetComponentsInChildren<T>(true).Single(c => c.name == name);
        }

        [Fact]
        public void ShopWindowShowsTheDailyOfferChestsAndMoney()
        {
            var shop = OpenShop();

            // Opening puts the shop under the overlay canvas and raises OnShopActivated once.
            Assert.Equal("OverlayCanvas", shop.transform.parent.name);
            Assert.Equal(1, activated);
            var fragment = Named<DailyShopItem>(shop, "Fragment");
            Assert.Equal(ItemFragment.Axe.ToLocalizedString(), Get<Text>(fragment, "TitleText").text);
            Assert.Equal("2", Get<Text>(fragment, "AmounText").text);
            Assert.Equal("100", Get<Text>(fragment, "PriceText").text);
            Assert.Same(AxeIcon, Get<Image>(fragment, "IconImage").sprite);
            var iron = Named<DailyShopItem>(shop, "Iron");
            Assert.Equal("5", Get<Text>(iron, "AmounText").text);
            Assert.Equal("50", Get<Text>(iron, "PriceText").text);
            Assert.Equal(2, shop.GetComponentsInChildren<ChestSlot>().Length);
            Assert.Equal("1000", Named<Text>(shop, "CopperCoins").text);
            Assert.Equal("100", Named<Text>(shop, "Crystals").text);
        }

        [Fact]
        public void BuyingTheDailyFragmentIsConfirmedThenSent()
        {
            var shop = OpenShop();
            // Messages the server got before this point are skipped by Sent<T>(from).
            var from = Game.Server.Received.Length;
            var fragment = Named<DailyShopItem>(shop, "Fragment");

            // Buying first opens the confirmation with the exchange text; tapping Ok is what sends
            // the request.
            Tap(Get<Button>(fragment, "BuyButton"));
            Assert.Equal(Translations.ConfirmExchangeRequest, Get<Text>(Dialog(), "confirmationText").text);
            Tap(Named<Button>(Dialog(), "Ok"));

            Assert.True(Game.Frames(() => Sent<BuyResourceRequest>(from).Any()));
            Assert.Equal(ItemFragment.Axe, Sent<BuyResourceRequest>(from).Single().Fragment);
            // The buy button hides as soon as the request is sent, before the server has answered.
            Assert.False(Get<GameObject>(fragment, "BuyButtonGameObject").activeSelf);
            EngineLoop.RunFrame();
            Assert.Null(Dialog());

            // The server's answers keep the sold offer's button hidden; the next day's offer can be bought again.
            Assert.True(Game.Frames(() => Named<Text>(shop, "CopperCoins").text == "900"));
            Assert.False(Get<GameObject>(fragment, "BuyButtonGameObject").activeSelf);
            // Clearing DailyFragmentSold and sending both the shop state and a daily update for
            // the same fragment must bring the buy button back.
            var daily = Session().Player.Shop;
            daily.ShopDaily.DailyFragmentSold = false;
            Session().Send(daily);
            Session().Send(DailyShopUpdateMessage.From(daily.ShopDaily.DailyItemFragment));
            Assert.True(Game.Frames(() => Get<GameObject>(fragment, "BuyButtonGameObject").activeSelf));
        }

        [Fact]
        public void TooFewCoinsForTheDailyResourceOffersTheMarketWhichKeepsTheShop()
        {
            var shop = OpenShop();
            var session = Session();
            // 10 coins is below the iron row's price of 50, so the buy below cannot be paid.
            session.Player.Resources.Coins = 10;
            session.Send(session.Player.Resources);
            Assert.True(Game.Frames(() => Named<Text>(shop, "CopperCoins").text == "10"));
            var from = Game.Server.Received.Length;

            Tap(Get<Button>(Named<DailyShopItem>(shop, "Iron"), "BuyButton"));
            Assert.Equal(Translations.NotEnoughGoldGoToShopToBuy, Get<Text>(Dialog(), "confirmationText").text);
            Assert.Equal(Translations.GoToMarket, Get<Text>(Dialog(), "OkButtonText").text);
            Tap(Named<Button>(Dialog(), "Ok"));
            // Ok leads to the market; after three frames the dialog is gone, the same single shop
            // remains, and no purchase was sent.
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

            // Tapping a chest slot opens the chest's info window filled from that chest type.
            Tap(Named<ChestSlot>(shop, "WarriorsChest"));
            var chest = Object.FindObjectOfType<ChestInfoWindow>();
            Assert.Equal("WarriorsChest", Get<Text>(chest, "TitleText").text);
            Assert.Equal(new[] { "4000", "2200", "0", "15", "80" },
                new[] { "Money", "Scrols", "Resources", "Fragments", "PriceText" }.Select(f => Get<Text>(chest, f).text));
            Assert.Same(ChestIcon, Get<Image>(chest, "Icon").sprite);
            // The chest holds 0 resources, so the materials block is kept hidden.
            Assert.False(Get<GameObject>(chest, "MaterialsGO").activeSelf);
            Assert.True(Get<List<ItemFragmentGameObject>>(chest, "FragmentsGameObject")[0].Pivot.activeSelf);

            Tap(Named<Button>(chest, "Buy"));

            // Crystals fall from 100 by the chest's price of 80 to 20; the info window closes once
            // the chest is bought.
            Assert.True(Game.Frames(() => Named<Text>(shop, "Crystals").text == "20"));
            Assert.Equal(ChestType.WarriorsChest, Sent<BuyChestRequest>(from).Single().BuyType);
            Assert.Null(Object.FindObjectOfType<ChestInfoWindow>());
        }

        [Fact]
        public void TooFewMushroomsForAChestOffersTheMarketWhichKeepsTheChest()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            Tap(Named<ChestSlot>(shop, "MasterChest"));
            var chest = Object.FindObjectOfType<ChestInfoWindow>();

            // The master chest cannot be paid, so the buy turns into a market offer instead of a
            // request.
            Tap(Named<Button>(chest, "Buy"));
            Assert.Equal(Translations.NotEnoughMushroomsGoToShopToBuy, Get<Text>(Dialog(), "confirmationText").text);
            Assert.Equal(Translations.GoToMarket, Get<Text>(Dialog(), "OkButtonText").text);
            Tap(Named<Button>(Dialog(), "Ok"));
            EngineLoop.RunFrames(3);

            Assert.Null(Dialog());
            // The chest info window stays open as the same instance after the market offer is
            // accepted.
            Assert.Same(chest, Object.FindObjectOfType<ChestInfoWindow>());
            Assert.Same(shop, Object.FindObjectsOfType<ShopScene>().Single());
            Assert.Empty(Sent<BuyChestRequest>(from));
        }

        [Fact]
        public void ExchangingMushroomsShowsTheCoinsReceived()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;

            Tap(Named<Button>(shop, "Bucket"));
            Assert.Equal(Translations.ConfirmExchangeRequest, Get<Text>(Dialog(), "confirmationText").text);
            Tap(Named<Button>(Dialog(), "Ok"));

            // Coins go from 1000 to 6000, so ReceivedCoins must show the difference, 5000, in the
            // formatter's quantity form.
            Assert.True(Game.Frames(() => Named<Text>(shop, "CopperCoins").text == "6000"));
            Assert.Equal(MushroomToCoinPackName.Bucket, Sent<MushroomsToCoinsExchangeRequest>(from).Single().PackName);
            Assert.Equal(TextFormatter.ToStringQuantity(5000), Named<Text>(shop, "ReceivedCoins").text);
            // The money panel's animator gets the CoinsReceived trigger to show the gain.
            Assert.Contains("CoinsReceived", Named<Animator>(shop, "Money").ActiveTriggers);
        }

        [Fact]
        public void UnpaidInAppPurchaseClosesThePendingWindowAndReportsTheFailure()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            // Cleared so that only this test's analytics events are checked.
            AppMetrica.RecordedEvents.Clear();

            Tap(Named<Button>(shop, "InApp"));
            var pending = Object.FindObjectOfType<InAppPendingWindow>();
            // While the purchase runs, the pending window is parented under an object whose name
            // starts with "Zone_".
            Assert.StartsWith("Zone_", pending.transform.parent.name);

            // With no purchase approved beforehand, as the next test does, the store declines this
            // one within these frames.
            EngineLoop.RunFrames(3);

            Assert.Null(Object.FindObjectOfType<InAppPendingWindow>());
            // The failure is recorded with the decline reason at the end of the event name.
            Assert.Contains(AppMetrica.RecordedEvents, e => e.StartsWith("InAppPurchaseFailed:") && e.EndsWith(PurchaseFailureReason.PaymentDeclined.ToString()));
            Assert.Empty(Sent<InAppPurchaseInfo>(from));
        }

        [Fact]
        public void PaidInAppPurchaseWhoseReceiptIsRefusedReachesNoServer()
        {
            var shop = OpenShop();
            var from = Game.Server.Received.Length;
            AppMetrica.RecordedEvents.Clear();
            // Approves the next purchase with this receipt; the store completes it, but the
            // receipt is then refused.
            IAPButton.IAPButtonStoreManager.TestOnlyApproveNextPurchase("{\"Store\":\"fake\"}");

            Tap(Named<Button>(shop, "InApp"));
            EngineLoop.RunFrames(3);
            // The predicate never holds, so this only runs further frames, bounded by 20; its
            // result is ignored.
            Game.Frames(() => false, 20);

            Assert.Contains(EngineLoop.LogEntries, e => e.Message == "Invalid receipt, not unlocking content");
            Assert.Null(Object.FindObjectOfType<InAppPendingWindow>());
            // A refused receipt records no analytics event and sends nothing to the server.
            Assert.Empty(AppMetrica.RecordedEvents);
            Assert.Empty(Sent<InAppPurchaseInfo>(from));
        }
    }
}
