/*
 * Client connection contract: connect asynchronously to a host and port, disconnect, and send
 * messages. Received messages, connection changes and exceptions are reported through events.
 */
using ImmGate.Base.Events;
using StormTypes.Messages;
using System;

namespace StormTypes
{
    public interface IStormClient : IStormMessageSender
    {
        bool IsOnline { get; }
        void ConnectAsync(string host, int port);
        void Disconnect();

        event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;
        event ImmGateEventHandler OnConnected;
        event ImmGateEventHandler OnDisconnected;
        event ImmGateEventHandler<Exception> OnException;
    }
}
