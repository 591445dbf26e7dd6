/*
 * A sealed server message with the player's full resource state. It holds quantity dictionaries
 * for resources and item fragments, both starting empty. Coins and Mushrooms are kept as separate
 * integer fields, and ToString prints all four.
 */
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Resources;

namespace StormTypes.Messages.FromServer.Resources
{
    public sealed class ResourcesSnapshotDto : StormServerMessage
    {
        public QuantityDictionary<StormResource> AvailableResources = new QuantityDictionary<StormResource>();
        public QuantityDictionary<ItemFragment> AvailableFragments = new QuantityDictionary<ItemFragment>();
        public int Coins;
        public int Mushrooms;

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}", "AvailableResources",
                AvailableResources.ToPrettyString(), "AvailableFragments", AvailableFragments.ToPrettyString(), "Coins",
                Coins, "Mushrooms", Mushrooms);
        }
    }
}
