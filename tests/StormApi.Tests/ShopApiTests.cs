using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Resources;
using StormTypes.Messages.FromServer.Shop;

using Xunit;

namespace StormApi.Tests
{
    public class ShopApiTests
    {
        [Fact]
        public void DailyShopSellsResourcesFragmentsAndChests()
        {
            using (var g = new Game())
            {
                var update = g.Await<DailyShopUpdateMessage>(h => g.Shop.OnUpdateMessage += h, () => g.Shop.BuyResource(BuyResourceRequest.From(StormResource.Iron)));
                Assert.Equal(StormResource.Iron, update.Resource);
                Assert.True(Loopback.Until(() => g.Resources.GetAmountOf(StormResource.Iron) == 10 && g.Resources.Info.Coins == 950));
                Assert.True(g.Shop.ShopDaily.ShopDaily.Resources[0].Sold);

                g.Await<ResourcesSnapshotDto>(h => g.Resources.OnResourcesUpdated += h, () => g.Shop.BuyResource(BuyResourceRequest.From(ItemFragment.Axe)));
                Assert.Equal(2, g.Resources.GetAmountOf(ItemFragment.Axe));
                Assert.Equal(850, g.Resources.Info.Coins);

                g.Await<ResourcesSnapshotDto>(h => g.Resources.OnResourcesUpdated += h, () => g.Shop.BuyResourceChest(BuyChestRequest.From(ChestType.FightersChest)));
                Assert.Equal(50, g.Resources.Info.Mushrooms);
                Assert.Equal(850 + 2500, g.Resources.Info.Coins);
            }
        }

        [Fact]
        public void MushroomsAreExchangedForCoins()
        {
            using (var g = new Game())
            {
                var changed = g.Await<CoinsChangedMessage>(h => g.Resources.OnCoinsChanged += h,
                                                              () => g.Resources.NotifyMushroomsToCoinsExchange(MushroomsToCoinsExchangeRequest.From(MushroomToCoinPackName.Bucket)));

                Assert.Equal(5000, changed.Quantity);
                Assert.Equal(6000, changed.TotalCoins);
                Assert.True(Loopback.Until(() => g.Resources.Info.Mushrooms == 75));
                Assert.True(g.Resources.IsEnoughCoinsToPay(6000));
                Assert.False(g.Resources.IsEnoughCoinsToPay(6001));
            }
        }

        [Fact]
        public void InAppPurchasesAreUnpaidUnlessTheTestSaysOtherwise()
        {
            using (var g = new Game())
            {
                var purchase = new InAppPurchaseInfo { TransactionId = "t1", Receipt = "receipt" };

                Assert.False(g.Await<InAppPurchaseResolutionMessage>(h => g.Resources.OnInAppPurchaseResolution += h, () => g.Resources.NotifyInAppPurchase(purchase)).IsSuccess);
                g.Loop.Server.InAppPurchasesSucceedForTests = true;
                Assert.True(g.Await<InAppPurchaseResolutionMessage>(h => g.Resources.OnInAppPurchaseResolution += h, () => g.Resources.NotifyInAppPurchase(purchase)).IsSuccess);
            }
        }
    }
}
