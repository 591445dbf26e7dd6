/*
 * A server message describing the world map: a list of world point DTOs, starting empty, plus the
 * current battle point and the current city. ToString prints all three, with the points formatted
 * by ToPrettyString.
 */
using StormTypes.BasicTypes.Map;
using ImmGate.Base.Extensions;
using System.Collections.Generic;
using StormTypes.BasicTypes.WorldMap;

namespace StormTypes.Messages.FromServer.World
{
    public class MapSnapshotDto : StormServerMessage
    {
        public List<WorldPointDto> WorldPoints = new List<WorldPointDto>();
        public WorldPointId CurrentBattlePoint;
        public WorldCity CurrentCity;

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}", "CurrentBattlePoint", CurrentBattlePoint,
                "CurrentCity", CurrentCity, "WorldPoints", WorldPoints.ToPrettyString());
        }
    }
}
