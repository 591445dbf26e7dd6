/*
 * A server message holding an ordered list of battle events, an end-turn flag and a snapshot of
 * the field. A chain grows through Add and Append until Seal is called; after that, both of those
 * methods throw. A chain counts as empty only when it has no events and no end turn.
 */
using System;
using System.Collections.Generic;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.Entities.Units;
using ImmGate.Base.Extensions;
using StormTypes.Entities.Characters;

namespace StormTypes.Messages.FromServer.Battle
{
    public class BattleEventChain : StormServerMessage
    {
        public List<BattleEvent> Events = new List<BattleEvent>();
        public bool EndTurn;
        public BattleSnapshotDto FieldState;

        private bool eventChainSealed;

        public bool IsEmpty()
        {
            // A chain carrying only EndTurn is not empty.
            return Events.Count == 0 && !EndTurn;
        }

        public void Append(BattleEventChain otherChain)
        {
            ThrowIfChainSealed();

            // Only this chain's sealed state is checked; otherChain may be sealed. Its events are
            // added in order after the existing ones.
            Events.AddRange(otherChain.Events);
            // Append can set EndTurn but never clears it, so appending a chain without the flag
            // keeps an earlier true.
            if (otherChain.EndTurn) EndTurn = true;
        }

        public static BattleEventChain Empty()
        {
            return new BattleEventChain() { EndTurn = false };
        }

        public static BattleEventChain FromEndTurn()
        {
            return new BattleEventChain() { EndTurn = true };
        }

        public void Seal()
        {
            // Nothing resets this flag, so sealing is permanent for the instance.
            eventChainSealed = true;
        }

        public void Add(BattleEvent battleEvent)
        {
            ThrowIfChainSealed();
            Events.Add(battleEvent);
        }

        public override string ToString()
        {
            // With no FieldState, this prints "ActivePlayerId: " with an empty value.
            return string.Format("ActivePlayerId: {0}", FieldState?.ActivePlayerId);
        }

        private void ThrowIfChainSealed()
        {
            if (eventChainSealed)
            {
                throw new Exception("Event Chain is sealed");
            }
        }
    }
}
