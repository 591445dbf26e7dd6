/*
 * A server message reporting whether the player with a given unique id is online. The two
 * factories differ only in the IsOnline value they set.
 */
namespace StormTypes.Messages.FromServer.Basic
{
    public class StormPlayerStatusChanged : StormServerMessage
    {
        public string UniqueId;
        public bool IsOnline;

        public static StormPlayerStatusChanged FromOffline(string uniqueId)
        {
            return new StormPlayerStatusChanged() {UniqueId = uniqueId, IsOnline = false};
        }

        public static StormPlayerStatusChanged FromOnline(string uniqueId)
        {
            return new StormPlayerStatusChanged() { UniqueId = uniqueId, IsOnline = true };
        }
    }
}
