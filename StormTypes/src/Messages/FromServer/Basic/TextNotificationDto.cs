/*
 * A sealed server message holding one text, which ToString prints under the label "Message".
 */
namespace StormTypes.Messages.FromServer.Basic
{
    public sealed class TextNotificationDto : StormServerMessage
    {
        public string Message { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Message", Message);
        }
    }
}
