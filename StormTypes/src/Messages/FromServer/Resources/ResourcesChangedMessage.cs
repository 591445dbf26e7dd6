/*
 * A server message with a list of resource records and a map from resource to amount; the list
 * starts empty and the map starts null.
 */
using StormTypes.BasicTypes.Resources;
using System.Collections.Generic;

namespace StormTypes.Messages.FromServer.Resources
{
    public class ResourcesChangedMessage : StormServerMessage
    {
        public List<StormResourceRecord> Resources = new List<StormResourceRecord>();
        public Dictionary<StormResource, int> ResourceChanges;
    }
}
