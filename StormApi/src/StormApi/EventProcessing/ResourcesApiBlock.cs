/*
 * Mirrors the player's resources, fragments, mushrooms and coins as the server pushes them, and
 * answers affordability checks against that mirror. A full ResourcesSnapshotDto is mapped into the
 * existing Info instance, while a CoinsChangedMessage only patches Coins. Purchase and exchange
 * notices go out through the client without touching local state.
 */
using System.Linq;
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes;
using StormTypes.BasicTypes.Resources;
using StormTypes.Entities.Shop;
using StormTypes.Messages;
using StormTypes.Messages.FromServer.Resources;
using StormTypes.Messages.FromServer.Shop;
using StormTypes.SharedFormulas.Items;
using StormTypes.SharedFormulas.Mushrooms;

namespace StormApi.EventProcessing
{
    public class ResourcesApiBlock : BaseApiBlock
    {
        public event ImmGateEventHandler<ResourcesSnapshotDto> OnResourcesUpdated;
        public event ImmGateEventHandler<CoinsChangedMessage> OnCoinsChanged;

        /// <summary>
        /// Updated in place by snapshots and coin messages and never reassigned here, so a
        /// reference taken once stays current.
        /// </summary>
        public ResourcesSnapshotDto Info { get; private set; } = new ResourcesSnapshotDto();

        public ResourcesApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<InAppPurchaseResolutionMessage>(x =>
            {
                OnInAppPurchaseResolution?.Invoke(this, x);
            });
            RegisterType<ResourcesSnapshotDto>(x =>
            {
                // Info is filled in place rather than replaced, so references to it held elsewhere
                // see the new values.
                x.MapPropertiesWithFieldsTo(Info);
                OnResourcesUpdated?.Invoke(this, x);
            });

            RegisterType<CoinsChangedMessage>(x =>
            {
                // The event fires before Info.Coins is updated, so handlers that read Info still
                // see the previous total.
                OnCoinsChanged?.Invoke(this, x);
                if (Info != null) Info.Coins = x.TotalCoins;
            });
        }

        public int GetAmountOf(StormResource resource)
        {
            return Info.AvailableResources.FirstOrDefault(t => t.Key == resource).Value;
        }

        public int GetAmountOf(ItemFragment fragment)
        {
            return Info.AvailableFragments.FirstOrDefault(t => t.Key == fragment).Value;
        }

        public bool IsEnoughMushroomsToFinish(int totalSecondsLeft)
        {
            // Compares the mushrooms held with the formula's price for skipping totalSecondsLeft
            // seconds. An equal amount counts as enough.
            return Info.Mushrooms >= MushroomsImmediateFormulas.GetPriceForImmediateResearch(totalSecondsLeft);
        }

        /// <summary>
        /// If Info is null, the lifted comparison of null &gt;= coins is false, so this returns
        /// false rather than throwing.
        /// </summary>
        public bool IsEnoughCoinsToPay(int coins) => Info?.Coins >= coins;

        public bool IsEnoughCoinsToPay(ItemUpgradePriceRecord ipr) => IsEnoughCoinsToPay(ipr.Coins);

        public bool IsEnoughResourcesToPay(ItemUpgradePriceRecord ipr)
        {

            // Fragments are checked only when the price includes them. After that every listed
            // resource must be covered, and the first shortfall returns false.
            if (Info == null) return false;

            if (ipr.HasFragments)
            {
                if (!Info.AvailableFragments.HasEnoughQuantity(ipr.Fragment.Key, ipr.Fragment.Value))
                    return false;
            }

            foreach (var resource in ipr.Resources)
            {
                if (!Info.AvailableResources.HasEnoughQuantity(resource.Key, resource.Value))
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Raised unchanged for each InAppPurchaseResolutionMessage. The resolution itself changes
        /// no local state.
        /// </summary>
        public event ImmGateEventHandler<InAppPurchaseResolutionMessage> OnInAppPurchaseResolution;
        public void NotifyInAppPurchase(StormTypes.Messages.FromClient.Shop.InAppPurchaseInfo info)
        {
            // The result of the send is not awaited or inspected here.
            client.SendMessageAsync(info);
        }

        public void NotifyMushroomsToCoinsExchange(MushroomsToCoinsExchangeRequest mtcer)
        {
            // Local mushroom and coin counts are not adjusted here. Within this class, Info
            // changes only in the message handlers.
            client.SendMessageAsync(mtcer);
        }
    }
}
