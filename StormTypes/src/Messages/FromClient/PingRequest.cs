/*
 * A client message with no payload; Default() builds a new instance, which gets its own random Id.
 */
namespace StormTypes.Messages.FromClient
{
    public class PingRequest : StormClientMessage
    {
        public static PingRequest Default() => new PingRequest();
    }
}
