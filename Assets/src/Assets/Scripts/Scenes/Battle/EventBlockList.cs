/*
 * Holds a chain split into blocks, each with one optional sequential event and the parallel events
 * after it, and tracks the block iteration has reached. Current is set lazily as Enumerate
 * advances, stays on the last block afterwards, and is null before iteration.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Battle.Events;

namespace Assets.Scripts.Scenes.Battle
{
    public class EventBlock
    {
        public List<BattleEvent> ParalellEvents = new List<BattleEvent>();

        public bool ParalellAnimationsStarted;

        public BattleEvent ConsistentEvent;
    }

    public class EventBlockList
    {
        public List<EventBlock> Blocks = new List<EventBlock>();

        public EventBlock Current { get; private set; }

        public IEnumerable<EventBlock> Enumerate()
        {
            foreach (var block in Blocks)
            {
                Current = block;
                yield return block;
            }
        }
    }
}
