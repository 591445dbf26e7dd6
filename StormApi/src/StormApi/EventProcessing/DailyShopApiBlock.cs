/*
 * Holds the latest daily shop the server sent and sends buy requests. ShopDaily starts as an empty
 * ShopDto rather than null, and each incoming ShopDto replaces it whole. DailyShopUpdateMessage
 * only raises OnUpdateMessage and leaves ShopDaily unchanged.
 */
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using StormTypes.Messages.FromServer.Shop;
using ImmGate.Base.Events;

namespace StormApi.EventProcessing
{
    public class DailyShopApiBlock : BaseApiBlock
    {
        public ShopDto ShopDaily { get; private set; } = new ShopDto();

        public event ImmGateEventHandler<DailyShopUpdateMessage> OnUpdateMessage;

        public DailyShopApiBlock(IPmbMessageEmitter messageEmitter, StormTypes.IStormMessageSender client)
            : base(messageEmitter, client)
        {
            RegisterType<ShopDto>(x => { ShopDaily = x; });
            RegisterType<DailyShopUpdateMessage>(x => { OnUpdateMessage?.Invoke(this, x); });
        }

        public void BuyResource(BuyResourceRequest request)
        {
            // Sent as given; nothing in the local shop state changes until the server replies.
            client.SendMessageAsync(request);
        }

        public void BuyResourceChest(BuyChestRequest request)
        {
            client.SendMessageAsync(request);
        }
    }
}
