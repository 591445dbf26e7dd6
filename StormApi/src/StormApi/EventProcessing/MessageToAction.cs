/*
 * Dispatch table from a message's exact runtime type to the handlers registered for it.
 * RegisterType wraps each typed action in an Action<ProtocolMessageBase> that casts back.
 * CallByType looks up message.GetType() and runs that type's handlers in registration order. A
 * handler registered for a base type never fires for a derived message.
 */
using System;
using System.Collections.Generic;
using StormTypes.Messages;

namespace StormApi.EventProcessing
{
    public class MessageToAction
    {
        public void RegisterType<TMessageBase>(Action<TMessageBase> action)
            where TMessageBase : ProtocolMessageBase
        {
            // Registering the same type again appends rather than replaces, so every registered
            // action runs, and the same delegate registered twice runs twice.
            if (typeToAction.ContainsKey(typeof(TMessageBase)))
                typeToAction[typeof(TMessageBase)].Add(x => { action?.Invoke((TMessageBase)x); });
            else
            {
                // A null action is accepted; the ?. turns its wrapper into a no-op.
                var list = new List<Action<ProtocolMessageBase>> { x => { action?.Invoke((TMessageBase)x); } };
                typeToAction.Add(typeof(TMessageBase), list);
            }
        }

        public bool CallByType(ProtocolMessageBase message)
        {
            // False tells the caller that no handler exists for this exact type; a null message
            // throws on GetType.
            typeToAction.TryGetValue(message.GetType(), out var actions);
            if (actions == null) return false;
            foreach (var action in actions)
                action.Invoke(message);
            return true;
        }


        private readonly Dictionary<Type, List<Action<ProtocolMessageBase>>>
            typeToAction = new	Dictionary<Type, List<Action<ProtocolMessageBase>>>();
    }
}
