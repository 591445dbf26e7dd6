/*
 * Abstract base for server messages; it adds the IMessageMarker interface to ProtocolMessageBase.
 */
namespace StormTypes.Messages.FromServer
{
    public abstract class StormServerMessage : ProtocolMessageBase, StormTypes.BasicTypes.IMessageMarker { }
}
