/*
 * Client message carrying store purchase details: a platform number, transaction and store ids,
 * the receipt and a dump string.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.Shop
{
    public sealed class InAppPurchaseInfo : StormClientMessage
    {
        public int DevicePlatform;
        public string TransactionId;
        public string StoreSpecificId;
        public string Receipt;
        public string Dump;
    }
}
