/*
 * A client request to research one world point. FromPoint copies only the point's Index and City
 * into a new WorldPointId, and sets TryImmediateResearch, which stays false unless the caller
 * passes true.
 */
using System;
using StormTypes.BasicTypes.WorldMap;

namespace StormTypes.Messages.FromClient.WorldMap
{
    public class ResearchWorldPointRequest : StormClientMessage
    {
        public static ResearchWorldPointRequest FromPoint(WorldPointDto point, bool immediateResearchRequired = false)
        {
            return new ResearchWorldPointRequest()
            {Point = new WorldPointId { Index = point.Index, City = point.City }, TryImmediateResearch = immediateResearchRequired };
        }

        public WorldPointId Point;
        public bool TryImmediateResearch;
    }
}
