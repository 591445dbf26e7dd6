/*
 * Checks the battle snapshot's helpers for units, players and turns, and the text of an end-turn
 * event chain.
 */
using System;
using StormTypes.BasicTypes.Battle;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using Xunit;

namespace StormTypes.Tests
{
    public class BattleStateTests
    {
        /// <summary>
        /// Builds a unit with the given hp, one turn left and one interactable target, so in these
        /// tests hp is what decides whether it can move.
        /// </summary>
        private static StormUnitInBattleDto Unit(int hp)
        {
            var unit = new StormUnitInBattleDto { CurrentHp = hp, TurnsLeft = 1 };
            unit.Interractables.Add(new BattleEntityId());
            return unit;
        }

        [Fact]
        public void SnapshotAnswersForEitherPlayer()
        {
            var dead = Unit(0);
            var alive = Unit(10);
            var snapshot = new BattleSnapshotDto
            {
                Player = new StormPlayerInBattleDto { PlayerId = "a", PickedUnits = { dead } },
                Player2 = new StormPlayerInBattleDto { PlayerId = "b", PickedUnits = { alive } },
                ActivePlayerId = "a"
            };

            Assert.True(dead.IsDead());
            Assert.False(dead.AbleToMove());
            Assert.True(alive.AbleToMove());
            // FromUid takes the viewpoint of the given player: for b, Me is Player2 and Enemy is
            // Player.
            Assert.Same(snapshot.Player2, snapshot.FromUid("b").Me);
            Assert.Same(snapshot.Player, snapshot.FromUid("b").Enemy);
            // Player a is active but has only the dead unit, so no turn is available for the
            // active player. Player b's live unit still makes a turn available overall.
            Assert.False(snapshot.AnyTurnAvailableForActivePlayer());
            Assert.True(snapshot.AnyTurnAvailable());
            // An id that matches neither player throws.
            Assert.Throws<ArgumentException>(() => snapshot.FromUid("x"));
            Assert.Equal("ActivePlayerId: ", BattleEventChain.FromEndTurn().ToString());
        }
    }
}
