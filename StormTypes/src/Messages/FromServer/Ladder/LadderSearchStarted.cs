/*
 * A server message with no payload; Instantiate returns a new instance.
 */
namespace StormTypes.Messages.FromServer.Ladder
{
    public class LadderSearchStarted : StormServerMessage
    {
        public static LadderSearchStarted Instantiate()
        {
            return new LadderSearchStarted();
        }
    }
}
