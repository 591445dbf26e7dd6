/*
 * A server message naming the newly reached city. FromCity fills it in, and ToString prints it
 * under the label "NewCity".
 */
using StormTypes.BasicTypes.Map;

namespace StormTypes.Messages.FromServer.World
{
    public class WorldPromotionEvent : StormServerMessage
    {
        public static WorldPromotionEvent FromCity(WorldCity city)
        {
            return new WorldPromotionEvent() {NewCity = city};
        }

        public WorldCity NewCity;

        public override string ToString()
        {
            return string.Format("{0}: {1}", "NewCity", NewCity);
        }
    }
}
