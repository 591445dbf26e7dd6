/*
 * Buffers protocol messages in arrival order so they can be taken out and handled one at a time.
 */
using System.Collections.Generic;
using StormTypes.Messages;

namespace Assets.Scripts.GameEntities
{
    public class EventManager
    {
        private readonly Queue<ProtocolMessageBase> queue = new Queue<ProtocolMessageBase>();

        public void QueueEvent(ProtocolMessageBase item)
        {
            queue.Enqueue(item);
        }

        public void Clear()
        {
            queue.Clear();
        }
        public ProtocolMessageBase DequeueEvent()
        {
            // Returns null on an empty queue instead of letting Queue.Dequeue throw, so callers
            // can poll until they get null.
            if (queue.Count == 0)
            {
                return null;
            }
            return queue.Dequeue();
        }
    }
}
