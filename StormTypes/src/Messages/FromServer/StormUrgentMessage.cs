/*
 * Abstract message base that, unlike StormServerMessage, does not implement IMessageMarker.
 */
namespace StormTypes.Messages.FromServer
{
    public abstract class StormUrgentMessage : ProtocolMessageBase { }
}
