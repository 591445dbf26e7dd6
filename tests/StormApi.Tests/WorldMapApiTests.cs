using System.Linq;

using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages.FromClient.Battle;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.Messages.FromServer.World;

using Xunit;

namespace StormApi.Tests
{
    public class WorldMapApiTests
    {
        /// <summary>
        /// Research, reward, a battle for a point won with the last move, then the server's pushes.
        /// </summary>
        [Fact]
        public void PointsAreResearchedRewardedAndWon()
        {
            using (var g = new Game())
            {
                var map = g.WorldMap;
                var point = map.Snapshot.WorldPoints.First();
                Assert.True(point.IsReadyForResearch());

                g.Await<WorldPointEventDto>(h => map.OnWorldPointEvent += h,
                                               () => map.ReportResearchLocation(ResearchWorldPointRequest.FromPoint(point, true), !g.Tutorial.IsCompleted),
                                               e => e.Point.State == WorldPointState.ReadyForPickReward);
                Assert.True(point.IsReadyToPickReward());
                Assert.True(Loopback.Until(() => g.Resources.Info.Mushrooms == 99));

                var reward = g.Await<WorldPointRewardDto>(h => g.Player.OnCommonRewardReceived += h,
                                                             () => map.ReportResearchLocation(ResearchWorldPointRequest.FromPoint(point), !g.Tutorial.IsCompleted));
                Assert.Equal(120, reward.Coins);
                Assert.True(Loopback.Until(() => point.IsReadyForResearch() && g.Resources.Info.Coins == 1120));

                g.Await<BattleInfoDto>(h => g.Battle.OnBattleInfo += h, g.Tutorial.StartNextTutorialBattle);
                var battlePoint = map.Snapshot.WorldPoints.Single(p => p.Equals(map.ActiveBattlePoint));
                Assert.True(battlePoint.IsInBattle());
                var field = g.Battle.ActiveBattle.FieldState;
                var won = g.Await<WorldPointDto>(h => map.OnBattleForPointWon += h,
                                                    () => g.Battle.NotifyMove(BattleMove.From(field.Player.CardsInHands[0].BattleId, field.Player2.PickedUnits[0].BattleId)));
                Assert.True(won.IsEquals(battlePoint));
                Assert.True(battlePoint.IsReadyForResearch());

                g.Session.Send(WorldPromotionEvent.FromCity(WorldCity.ForestCamp));
                g.Session.Send(new RewardInfoDto { CoinRequestsForBattleToday = 20 });
                g.Await<SceneChangeRequired>(h => map.SceneChangeRequired += h, () => g.Session.Send(SceneChangeRequired.WorldMap()));
                Assert.Equal(WorldCity.ForestCamp, map.CurrentCity);
                Assert.True(map.RewardInfo.MustConfirmThatNoMoreCoinsTodayCanBeReceived());
                g.Await<MapSnapshotDto>(h => map.OnMapSnapshotUpdated += h, () => g.Session.Send(new MapSnapshotDto { CurrentCity = WorldCity.ForestCamp }));
                Assert.Empty(map.CurrentCityPoints());
            }
        }
    }
}
