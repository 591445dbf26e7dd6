/*
 * Root class for all messages. Its constructor stores the short name of the actual runtime class,
 * for example "PingRequest", in JTypeName.
 */
namespace StormTypes.Messages
{
    public class ProtocolMessageBase
    {
        public string JTypeName { get; set; }

        public ProtocolMessageBase()
        {
            JTypeName = GetType().Name;
        }
    }
}
