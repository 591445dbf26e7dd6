/*
 * A server message naming one achievement whose level changed. From wraps the value, and ToString
 * prints it as "Type: value".
 */
using StormTypes.Entities.Achieves;

namespace StormTypes.Messages.FromServer.Achieves
{
    public class AchieveLevelChangedMessage : StormServerMessage
    {
        public StormAchieve Type;

        public static AchieveLevelChangedMessage From(StormAchieve type)
        {
            return new AchieveLevelChangedMessage() {Type = type};
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Type", Type);
        }
    }
}
