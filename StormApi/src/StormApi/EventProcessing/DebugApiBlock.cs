/*
 * Sends client log events to the server and registers no handlers for incoming messages.
 * CurrentVerbosityLevel is a public field that starts as Invalid, the first enum member.
 */
using StormTypes.BasicTypes.Developer;

namespace StormApi.EventProcessing
{
    public sealed class DebugApiBlock : BaseApiBlock
    {
        public enum VerbosityLevel
        {
            Invalid,
            One,
            Two,
            Three
        }

        public VerbosityLevel CurrentVerbosityLevel;

        public void NotifyLogEvent(ClientLogEvent logEvent)
        {
            client.SendMessageAsync(logEvent);
        }

        public DebugApiBlock(IPmbMessageEmitter messageEmitter, StormTypes.IStormMessageSender client)
            : base(messageEmitter, client)
        {
        }
    }
}
