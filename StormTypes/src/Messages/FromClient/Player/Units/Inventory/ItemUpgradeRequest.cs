/*
 * Client request naming one StormItem to upgrade; the Upgrade factory sets it, and ToString prints
 * it under the lowercase field name item.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Entities.Items;

namespace StormTypes.Messages.FromClient.Player.Units.Inventory
{
    public class ItemUpgradeRequest : StormClientMessage
    {
        public static ItemUpgradeRequest Upgrade(StormItem i)
        {
            return new ItemUpgradeRequest() { item = i };
        }

        public StormItem item;

        public override string ToString()
        {
            return $"{nameof(item)}: {item}";
        }
    }
}
