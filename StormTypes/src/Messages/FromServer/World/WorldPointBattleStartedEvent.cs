/*
 * A server message naming, by its id, the world point where a battle started. From wraps the id,
 * and ToString prints it.
 */
using ImmGate.Base.Extensions;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.WorldMap;

namespace StormTypes.Messages.FromServer.World
{
    public class WorldPointBattleStartedEvent : StormServerMessage
    {
        public static WorldPointBattleStartedEvent From(WorldPointId point)
        {
            return new WorldPointBattleStartedEvent() { Point = point };
        }

        public WorldPointId Point;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Point", Point);
        }
    }
}
