// Stands in for the game server: the ladder and battles, between two players or against a bot.
using System.Collections.Generic;
using System.Linq;

using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Inventory;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using StormTypes.Messages.Bidirectional.Battle;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromClient.Ladder;
using StormTypes.Messages.FromServer.Battle;
using StormTypes.Messages.FromServer.Ladder;
using StormTypes.Messages.FromServer.World;

namespace StormServer
{
    /// <summary>
    /// A battle has no rules beyond these: a card's move takes out the enemy unit it targets and
    /// uses the card; the side that loses its last unit, or surrenders, loses. A bot never acts:
    /// it passes its turns at once.
    /// </summary>
    public static class BattleHandlers
    {
        public const int ActionPoints = 10;

        /// <summary>
        /// The stand-in keeps no turn clock; the time it gives in HurryUp.
        /// </summary>
        public const int TurnSeconds = 30;

        public sealed class Battle
        {
            public readonly BattleSnapshotDto Field = new BattleSnapshotDto { TurnNo = 1 };
            public ServerSession[] Sides;
            public WorldPointDto Point;

            /// <summary>
            /// The players whose battle scene has yet to answer ReadyToProceed; the first turn starts when none is left.
            /// </summary>
            public List<ServerSession> Preparing;
        }

        public static void Register(GameServer server)
        {
            server.On<LadderStartSearch>(OnLadderStart);
            server.On<LadderCancelSearch>((s, m) =>
                                          {
                                              s.InLadderSearch = false;
                                              s.Send(LadderSearchCanceled.Instantiate());
                                          });
            server.On<BattleMove>(OnMove);
            // Taunts and other activities go to the opponent.
            server.On<BattleActivity>((s, m) => Send(s.Battle, m, s));
            server.On<ReadyToProceed>(OnReady);
        }

        /// <summary>
        /// Two players searching at once are matched into a battle.
        /// </summary>
        private static void OnLadderStart(ServerSession s, LadderStartSearch m)
        {
            lock (s.Server)
            {
                var sessions = s.Server.Sessions;
                var opponent = sessions.FirstOrDefault(o => o != s && o.InLadderSearch);
                s.Send(new LadderStatus { TotalRealPlayersOnline = sessions.Length, RealPlayersInSearch = sessions.Count(o => o.InLadderSearch) + 1, VisibleMessage = string.Empty });
                s.Send(LadderSearchStarted.Instantiate());
                s.InLadderSearch = opponent == null;
                if (opponent != null)
                {
                    opponent.InLadderSearch = false;
                    Start(opponent, s, StormCharacter.Invalid, null);
                }
            }
        }

        /// <summary>
        /// Without a second session the bot plays Player2 with one unit of the given character.
        /// </summary>
        public static void Start(ServerSession first, ServerSession second, StormCharacter bot, WorldPointDto point, string scene = "Battle")
        {
            var battle = new Battle { Sides = new[] { first, second }, Point = point, Preparing = new[] { first, second }.Where(x => x != null).ToList() };
            battle.Field.Player = Side(first.Player.Id, first.Player.Profile.PlayerName, first.Player.Profile.PickedUnits);
            battle.Field.Player2 = second != null
                                       ? Side(second.Player.Id, second.Player.Profile.PlayerName, second.Player.Profile.PickedUnits)
                                       : Side("bot-" + bot, bot.ToString(), new[] { new StormUnitDto { Character = bot, BaseHealth = 100 } });
            battle.Field.ActivePlayerId = battle.Field.Player.PlayerId;
            Targets(battle.Field.Player, battle.Field.Player2);
            Targets(battle.Field.Player2, battle.Field.Player);
            first.Battle = battle;
            if (second != null)
            {
                second.Battle = battle;
            }
            Send(battle, new BattleInfoDto { Scene = scene, FieldState = battle.Field });
        }

        private static void OnReady(ServerSession s, ReadyToProceed m)
        {
            s.Send(HurryUp.Instantiate(TurnSeconds));
            var battle = s.Battle;
            if (battle == null)
            {
                return;
            }
            lock (battle)
            {
                if (battle.Preparing.Remove(s) && battle.Preparing.Count == 0)
                {
                    Send(battle, new TurnStarted(battle.Field.ActivePlayerId));
                }
            }
        }

        private static void OnMove(ServerSession s, BattleMove m)
        {
            var battle = s.Battle;
            if (battle == null)
            {
                return;
            }
            lock (battle)
            {
                var sides = battle.Field.FromUid(s.Player.Id);
                if (m.Surrender)
                {
                    Finish(battle, sides.Enemy.PlayerId);
                }
                else if (m.EndTurn)
                {
                    // A bot passes at once, so the turn comes back.
                    var next = battle.Sides[1] == null ? sides.Me : sides.Enemy;
                    next.ActionPoints = next.MaxActionPoints;
                    next.CardsInHands.ForEach(c => c.Useable = true);
                    battle.Field.ActivePlayerId = next.PlayerId;
                    battle.Field.TurnNo++;
                    Send(battle, battle.Field);
                    Send(battle, new TurnStarted(next.PlayerId));
                }
                else
                {
                    var card = sides.Me.CardsInHands.FirstOrDefault(c => c.BattleId == m.Emitter);
                    if (card != null)
                    {
                        // A used card leaves the hand.
                        sides.Me.PickedUnits.ForEach(u => u.CardsInHands.Remove(card));
                        sides.Me.ActionPoints = System.Math.Max(0, sides.Me.ActionPoints - card.Cost);
                    }
                    sides.Enemy.PickedUnits.Where(u => u.BattleId == m.Receiver).ToList().ForEach(u => u.CurrentHp = 0);
                    Send(battle, new BattleEventChain { FieldState = battle.Field });
                    if (sides.Enemy.PickedUnits.All(u => u.IsDead()))
                    {
                        Finish(battle, sides.Me.PlayerId);
                    }
                }
            }
        }

        private static void Finish(Battle battle, string winnerId)
        {
            foreach (var side in battle.Sides.Where(x => x != null))
            {
                side.Battle = null;
                side.Send(new BattleFinishedMessage { Conclusion = side.Player.Id == winnerId ? BattleConclusion.Win : BattleConclusion.Loose });
                side.Send(SceneChangeRequired.WorldMap());
            }
            if (battle.Point != null)
            {
                WorldMapHandlers.EndBattleForPoint(battle.Sides[0], battle.Point, battle.Sides[0].Player.Id == winnerId);
            }
        }

        /// <summary>
        /// To every player of the battle but the one left out.
        /// </summary>
        private static void Send(Battle battle, StormTypes.Messages.ProtocolMessageBase message, ServerSession except = null)
        {
            foreach (var side in battle?.Sides.Where(x => x != null && x != except) ?? Enumerable.Empty<ServerSession>())
            {
                side.Send(message);
            }
        }

        /// <summary>
        /// Every unit and card of a side may act on any unit of the other.
        /// </summary>
        private static void Targets(StormPlayerInBattleDto side, StormPlayerInBattleDto enemy)
        {
            var ids = enemy.PickedUnits.Select(u => u.BattleId).ToList();
            foreach (var u in side.PickedUnits)
            {
                u.Interractables = ids.ToList();
                u.CardsInHands.ForEach(c => c.Interractables = ids.ToList());
            }
        }

        private static StormPlayerInBattleDto Side(string playerId, string name, IEnumerable<StormUnitDto> units)
        {
            return new StormPlayerInBattleDto
                   {
                       PlayerId = playerId,
                       PlayerName = name,
                       ActionPoints = ActionPoints,
                       MaxActionPoints = ActionPoints,
                       PickedUnits = units.Select(u => InBattle(playerId, u)).ToList()
                   };
        }

        private static StormUnitInBattleDto InBattle(string playerId, StormUnitDto unit)
        {
            var id = BattleEntityId.SetupFrom(playerId, GameEntityId.FromString(unit.Character.ToString()));
            return new StormUnitInBattleDto
                   {
                       Character = unit.Character,
                       // A unit the profile gives no row stands in the back row.
                       SlotType = unit.SlotType == SlotType.Incorrect ? SlotType.BackRow : unit.SlotType,
                       BaseHealth = unit.BaseHealth,
                       PickedItemsIds = unit.PickedItemsIds.ToList(),
                       TotalHealth = unit.TotalHealth,
                       CurrentHp = unit.TotalHealth,
                       TurnsLeft = 1,
                       BattleId = id,
                       CardsInHands = unit.PickedSkills.Select(c => new StormBattleCardDto
                                                                    {
                                                                        Anchor = c.Anchor,
                                                                        Level = c.Level,
                                                                        Cost = c.Cost,
                                                                        Useable = true,
                                                                        OwnerUnit = id,
                                                                        BattleId = BattleEntityId.SetupFrom(playerId, GameEntityId.FromString(c.Anchor.ToString()), unit.Character.ToString())
                                                                    }).ToList()
                   };
        }
    }
}
