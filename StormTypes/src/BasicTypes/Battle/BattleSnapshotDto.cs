using System;
using StormTypes.Messages.FromServer;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromServer.Battle;
using System.Linq;

namespace StormTypes.BasicTypes.Battle
{ 
    /// <summary>
    /// Data transfer object which transfer changes in field between server and client
    /// it will be applied on each turn
    /// </summary> 
    public class BattleSnapshotDto : StormServerMessage
    {
        /// <summary>
        /// Active side always in left side under normal conditions
        /// </summary>
        public StormPlayerInBattleDto Player, Player2;

        /// <summary>
        /// Which player is active on current moment ( uuid )
        /// </summary>
        public string ActivePlayerId = string.Empty;

        /// <summary>
        /// Current turn number
        /// </summary>
        public int TurnNo;

        /// <summary>
        /// Check if any of the main two players still has cards or units for action
        /// </summary>
        /// <returns>Battle has some action left for at least one player</returns>
        public bool AnyTurnAvailable()
        {
            // Both Player and Player2 must be non-null, because their ids are read directly.
            return AnyTurnAvailableFor(Player.PlayerId) || AnyTurnAvailableFor(Player2.PlayerId);
        }

        public bool AnyTurnAvailableForActivePlayer()
        {
            return AnyTurnAvailableFor(ActivePlayerId);
        }

        public bool AnyTurnAvailableFor(string playerId)
        {
            // FromUid throws ArgumentException when the id matches neither player. An empty
            // ActivePlayerId therefore throws here unless a player's id is also empty.
            var data = FromUid(playerId).Me;
            // A card counts as playable only when it is marked Useable and its Cost is no more
            // than the current ActionPoints. For example, Cost 3 with 3 points counts, while Cost
            // 4 does not.
            if (data.CardsInHands.Where(t => t.Useable)
                .Any(t => t.Cost <= data.ActionPoints))
                return true;

            // This is reached only when no card is playable. At least one unit that can still move
            // keeps the turn available.
            int activeUnits = data.PickedUnits.Count(t => t.AbleToMove());
            return activeUnits > 0;
        }

        public SettedUpPlayers FromUid(string uid)
        {
            // Player is checked first, so if both players share an id the view is always anchored
            // on Player.
            if (Player.PlayerId == uid) return new SettedUpPlayers(Player,Player2);
            if (Player2.PlayerId == uid) return new SettedUpPlayers(Player2,Player);
            throw new ArgumentException("No suitable ID found");
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}", "Player", Player, "Player2", Player2);
        }
    }

    /// <summary>
    /// Display player participating in battle relative from the anchor
    /// </summary>
    public class SettedUpPlayers
    {
        public readonly StormPlayerInBattleDto Me;

        public readonly StormPlayerInBattleDto Enemy;

        public SettedUpPlayers(StormPlayerInBattleDto me, StormPlayerInBattleDto enemy)
        {
            Me = me;
            Enemy = enemy;
        }
    }
}
