/*
 * A server message with no payload; Instantiate returns a new instance.
 */
namespace StormTypes.Messages.FromServer.Ladder
{
    public class LadderSearchCanceled : StormServerMessage
    {
        public static LadderSearchCanceled Instantiate()
        {
            return new LadderSearchCanceled();
        }
    }
}
