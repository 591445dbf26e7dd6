/*
 * A sealed server message pairing a BasicMessageType with optional text. Both the constructor and
 * FromBasicType default the text to empty. ToString shows only the type, never the text.
 */
namespace StormTypes.Messages.FromServer.Basic
{
    public sealed class BasicMessage : StormServerMessage
    {
        public string Message;
        public BasicMessageType MessageType;

        public static BasicMessage FromBasicType(BasicMessageType type, string message = "")
        {
            return new BasicMessage() { MessageType = type, Message = message };
        }

        public BasicMessage()
        {
            Message = string.Empty;
        }

        public override string ToString()
        {
            return string.Format("MessageType: {0}", MessageType.ToString());
        }
    }
}
