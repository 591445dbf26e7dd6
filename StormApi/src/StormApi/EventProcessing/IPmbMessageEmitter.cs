/*
 * Declares the one event through which incoming protocol messages reach their listeners.
 */
using ImmGate.Base.Events;
using StormTypes.Messages;

namespace StormApi.EventProcessing
{
    public interface IPmbMessageEmitter
    {
        event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;
    }
}
