/*
 * Client purchase request for a chest type; a message built without From keeps the Incorrect
 * default.
 */
using StormTypes.Messages.FromClient;
using StormTypes.BasicTypes.Shop;

namespace StormTypes.Messages.FromClient.Shop
{

    public class BuyChestRequest : StormClientMessage
    {
        public static BuyChestRequest From(ChestType type)
        {
            return new BuyChestRequest() { BuyType = type };
        }

        public ChestType BuyType = ChestType.Incorrect;
    }
}
