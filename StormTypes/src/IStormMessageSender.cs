/*
 * Sends protocol messages either directly or asynchronously, the asynchronous form returning an
 * IAsyncResult.
 */
using StormTypes.Messages;
using System;

namespace StormTypes
{
    public interface IStormMessageSender
    {
        void SendMessage(ProtocolMessageBase message);
        IAsyncResult SendMessageAsync(ProtocolMessageBase message);
    }
}
