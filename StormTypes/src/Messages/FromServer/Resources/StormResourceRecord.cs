/*
 * Pairs one resource with its quantity and serves as an entry in ResourcesChangedMessage's list.
 * It is not a message itself; From fills both fields.
 */
using StormTypes.BasicTypes.Resources;

namespace StormTypes.Messages.FromServer.Resources
{
    public sealed class StormResourceRecord
    {
        public StormResource Resource;
        public int Quantity;

        public static StormResourceRecord From(StormResource resource, int quantity)
        {
            return new StormResourceRecord() {Resource = resource, Quantity = quantity};
        }
    }
}
