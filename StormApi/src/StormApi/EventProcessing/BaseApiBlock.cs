/*
 * Shared base for API blocks: each instance owns a private message-to-handler table, subclasses
 * fill it through RegisterType, and every message raised by the emitter given to the constructor
 * is handed to that table's CallByType.
 */
namespace StormApi.EventProcessing
{
    using System;

    using StormTypes;
    using StormTypes.Messages;

    public abstract class BaseApiBlock
    {
        protected readonly IStormMessageSender client;
        readonly MessageToAction messageToAction = new MessageToAction();

        protected void RegisterType<TMessageBase>(Action<TMessageBase> action)
            where TMessageBase : ProtocolMessageBase
        {
            this.messageToAction.RegisterType(action);
        }

        protected virtual void Reset() { }

        protected BaseApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client)
        {
            this.client = client;

            messageEmitter.MessageReceived += (sender, m) => this.messageToAction.CallByType(m);
        }
    }
}
