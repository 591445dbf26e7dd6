/*
 * A server message naming either a resource or an item fragment. Each factory sets one of them and
 * leaves the other at its Invalid default, so Invalid marks the unused field. ToString shows only
 * Resource, even when a fragment was sent.
 */
using StormTypes.BasicTypes.Resources;
namespace StormTypes.Messages.FromServer.Shop
{
    public class DailyShopUpdateMessage : StormServerMessage
    {
        public StormResource Resource = StormResource.Invalid;
        public ItemFragment Fragment = ItemFragment.Invalid;

        public static DailyShopUpdateMessage From(StormResource resource)
        {
            return new DailyShopUpdateMessage() {Resource = resource};
        }

        public static DailyShopUpdateMessage From(ItemFragment fragment)
        {
            return new DailyShopUpdateMessage() { Fragment = fragment };
        }
        
        public override string ToString()
        {
            return string.Format("{0}: {1}", "Resource", Resource);
        }
    }
}
