/*
 * Client purchase request for either a resource or an item fragment. Each From overload sets just
 * one field, so the other keeps its Invalid default.
 */
using StormTypes.Messages.FromClient;
using StormTypes.BasicTypes.Resources;

namespace StormTypes.Messages.FromClient.Shop
{
    public class BuyResourceRequest : StormClientMessage
    {
        public static BuyResourceRequest From(StormResource resource)
        {
            return new BuyResourceRequest() { Resource = resource };
        }
        public static BuyResourceRequest From(ItemFragment fragment)
        {
            return new BuyResourceRequest() { Fragment = fragment };
        }

        public StormResource Resource = StormResource.Invalid;
        public ItemFragment Fragment = ItemFragment.Invalid;
    }
}
