/*
 * Plays a full ladder battle between two clients on one server: both search, the first to search
 * holds the first turn, taunts and moves are relayed, and a surrender ends it. Each Await call
 * subscribes to one event, runs one action, and yields that event's payload of type T, as the
 * asserts on its result show, so every step waits for the other side's answer before the next
 * begins.
 */
using System.Collections.Concurrent;
using System.Linq;

using StormTypes.Messages.Bidirectional.Battle;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using StormTypes.Messages.FromServer.Ladder;
using StormTypes.BasicTypes.Battle;

using Xunit;

namespace StormApi.Tests
{
    public class BattleApiTests
    {
        /// <summary>
        /// Two players meet on the ladder; the first to search holds the first turn, which starts
        /// once both are ready.
        /// </summary>
        [Fact]
        public void LadderBattleIsPlayedUntilSurrender()
        {
            using (var a = new Game())
            using (var b = new Game("device-2", a.Loop.Server))
            {
                // Waiting for a's search to be acknowledged before b searches makes a the first in
                // the queue.
                a.Await<LadderSearchStarted>(h => a.Player.OnLadderSearchStarted += h, a.Player.NotifyLadderStartSearch);
                b.Await<BattleInfoDto>(h => b.Battle.OnBattleInfo += h, b.Player.NotifyLadderStartSearch);
                Assert.True(Loopback.Until(() => a.Battle.IsInBattle));
                var aId = a.Loop.World.LoggedPlayerId;
                var bId = b.Loop.World.LoggedPlayerId;
                Assert.Equal(aId, a.Battle.ActiveBattle.FieldState.ActivePlayerId);

                // Both clients must be ready before the turn starts; a hears a hurry-up while b
                // sees the turn begin with a active.
                a.Await<HurryUp>(h => a.Battle.OnBattleHurryUp += h, a.Battle.NotifyReadyToProceed);
                Assert.Equal(aId, b.Await<TurnStarted>(h => b.Battle.OnBattleTurnStarted += h, b.Battle.NotifyReadyToProceed).ActivePlayerId);
                Assert.Equal(BattleTaunt.Greetings, b.Await<BattleTaunt>(h => b.Battle.OnOpponentTaunts += h, () => a.Battle.NotifyTaunt(BattleTaunt.Greetings)));
                // The queue collects b's snapshots while the test polls it, so the card below
                // comes from a state where b is active.
                var snapshots = new ConcurrentQueue<BattleSnapshotDto>();
                b.Battle.OnBattleSnapshot += (s, e) => snapshots.Enqueue(e);
                var turn = b.Await<TurnStarted>(h => b.Battle.OnBattleTurnStarted += h, a.Battle.NotifyEndTurn);
                Assert.Equal(bId, turn.ActivePlayerId);
                Assert.True(Loopback.Until(() => snapshots.Any(s => s.ActivePlayerId == bId)));

                var card = snapshots.Last().FromUid(bId).Me.CardsInHands[0];
                // The card is played with no target; a's event chain shows it has left b's hand.
                var chain = a.Await<BattleEventChain>(h => a.Battle.OnBattleEventChain += h, () => b.Battle.NotifyMove(BattleMove.From(card.BattleId, BattleEntityId.SetupFromNoEntity())));
                Assert.DoesNotContain(chain.FieldState.FromUid(bId).Me.CardsInHands, c => c.BattleId == card.BattleId);

                // b's surrender ends the battle as a win for a, and both clients then leave it.
                var won = a.Await<BattleFinishedMessage>(h => a.Battle.OnBattleFinishedInfo += h, b.Battle.NotifySurrender);
                Assert.Equal(BattleConclusion.Win, won.Conclusion);
                Assert.True(Loopback.Until(() => !a.Battle.IsInBattle && !b.Battle.IsInBattle));
            }
        }
    }
}
