/*
 * Base for client messages. Each instance draws an Id from 1 to int.MaxValue - 1, using one Random
 * shared by all instances and seeded from the tick count.
 */
using System;

namespace StormTypes.Messages.FromClient
{
    public abstract class StormClientMessage : ProtocolMessageBase
    {
        private static readonly Random Rnd = new Random(Environment.TickCount);

        public int Id;

        protected StormClientMessage()
        {
            Id = Rnd.Next(1, int.MaxValue);
        }
    }
}
