/*
 * A sealed server message carrying one full world point DTO, which ToString prints.
 */
using StormTypes.BasicTypes.WorldMap;

namespace StormTypes.Messages.FromServer.World
{
    public sealed class WorldPointEventDto : StormServerMessage
    {
        public WorldPointDto Point;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Point", Point);
        }
    }
}
