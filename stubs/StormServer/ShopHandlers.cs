// Stands in for the game server: the daily shop, chests, mushroom exchange and in-app purchases.
using System.Linq;

using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Shop;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Shop;
using StormTypes.SharedFormulas.Shop;

namespace StormServer
{
    public static class ShopHandlers
    {
        public static void Register(GameServer server)
        {
            server.On<BuyResourceRequest>(OnBuy);
            server.On<BuyChestRequest>(OnBuyChest);
            server.On<MushroomsToCoinsExchangeRequest>(OnExchange);
            // Nothing is validated: every purchase is answered unpaid.
            server.On<InAppPurchaseInfo>((s, m) => s.Send(InAppPurchaseResolutionMessage.Failed()));
        }

        /// <summary>
        /// Today's fragment or an unsold resource of the daily shop, for its price in coins.
        /// </summary>
        private static void OnBuy(ServerSession s, BuyResourceRequest m)
        {
            var player = s.Player;
            var daily = player.Shop.ShopDaily;
            var item = daily.Resources.FirstOrDefault(i => i.Resource == m.Resource && !i.Sold);
            var isFragment = m.Fragment != ItemFragment.Invalid;
            if (isFragment ? daily.DailyFragmentSold || m.Fragment != daily.DailyItemFragment || !player.TryPay(daily.DailyFragmentPrice)
                           : item == null || !player.TryPay(item.Price))
            {
                PlayerHandlers.Fail(s);
                return;
            }
            if (isFragment)
            {
                daily.DailyFragmentSold = true;
                player.Resources.AvailableFragments.Increase(m.Fragment, daily.DailyFragmentCount);
            }
            else
            {
                item.Sold = true;
                player.Resources.AvailableResources.Increase(m.Resource, item.Amount);
            }
            // The shop goes first: the client redraws the updated offer from the shop it holds.
            s.Send(player.Shop);
            s.Send(isFragment ? DailyShopUpdateMessage.From(m.Fragment) : DailyShopUpdateMessage.From(m.Resource));
            s.Send(player.Resources);
        }

        /// <summary>
        /// A chest costs its price in mushrooms and gives its coins, its resources split over the
        /// three basic ones and its fragments of the first allowed kind.
        /// </summary>
        private static void OnBuyChest(ServerSession s, BuyChestRequest m)
        {
            var player = s.Player;
            var chest = m.BuyType == ChestType.Incorrect ? null : m.BuyType.GetChest();
            if (chest == null || !player.TryPay(0, chest.Price))
            {
                PlayerHandlers.Fail(s);
                return;
            }
            player.Resources.Coins += chest.Coins;
            foreach (var resource in new[] { StormResource.Cloth, StormResource.Leather, StormResource.Iron })
            {
                player.Resources.AvailableResources.Increase(resource, chest.ResourceAmount / 3);
            }
            if (chest.FragmentAmount > 0 && player.Shop.AllowedFragments.Any())
            {
                player.Resources.AvailableFragments.Increase(player.Shop.AllowedFragments[0], chest.FragmentAmount);
            }
            s.Send(new DailyShopUpdateMessage());
            s.Send(player.Resources);
        }

        private static void OnExchange(ServerSession s, MushroomsToCoinsExchangeRequest m)
        {
            ExchangeRate rate;
            if (!MushroomsToCoinsExchangeTable.TryGetExchangeRateFor(m.PackName, out rate) || !s.Player.TryPay(0, rate.Give))
            {
                PlayerHandlers.Fail(s);
                return;
            }
            s.Player.Resources.Coins += rate.Take;
            s.Send(CoinsChangedMessage.From(rate.Take, s.Player.Resources.Coins));
            s.Send(s.Player.Resources);
        }
    }
}
