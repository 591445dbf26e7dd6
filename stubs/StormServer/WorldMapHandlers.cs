// Stands in for the game server: research on the world map and battles for its points.
using System.Linq;

using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.Messages.FromServer.Tutorial;
using StormTypes.Messages.FromServer.World;
using StormTypes.SharedFormulas.Skills;
using StormTypes.SharedFormulas.WorldMap;

namespace StormServer
{
    public static class WorldMapHandlers
    {
        public static void Register(GameServer server)
        {
            server.On<ResearchWorldPointRequest>(OnResearch);
        }

        /// <summary>
        /// One request serves a point in each of its states: a point ready for research starts its
        /// research (the tutorial's short time while the tutorial lasts); an immediate request
        /// finishes the research for WorldPointDto's price in mushrooms; a point whose research is
        /// over gives the city's reward and is ready for research again.
        /// </summary>
        private static void OnResearch(ServerSession s, ResearchWorldPointRequest m)
        {
            var player = s.Player;
            var point = player.Map.WorldPoints.FirstOrDefault(p => p.IsEquals(m.Point));
            if (point == null)
            {
                PlayerHandlers.Fail(s);
                return;
            }
            if (point.IsResearchInProgress() && point.DiscoverTimerFinished())
            {
                point.SetAsResearchComplete();
            }
            if (point.IsReadyToPickReward())
            {
                var reward = new WorldPointRewardDto { Coins = WorldPointSharedFormulas.GetCoinBonusForResearchPoint(point.City).Min, Mushrooms = 1 };
                // One of every other kind as well, and the city's scroll experience for the first
                // unit's first skill, so that each kind of the client's reward has something to show.
                reward.ResourceReward.Set(StormResource.Iron, 1);
                reward.ItemFragments.Set(ItemFragment.Axe, 1);
                var skill = player.Profile.AvailableUnits[0].PickedSkillIds[0];
                player.SkillExperience.SkillExperience.Increase(skill, SkillsSharedFormulas.GetScrollExperienceFromCity(point.City));
                reward.ScrollReward.Add(new ScrollRewardDto { Skill = skill, ExpDelta = SkillsSharedFormulas.GetScrollExperienceFromCity(point.City), ExpTotal = player.SkillExperience.SkillExperience[skill] });
                player.Resources.Coins += reward.Coins;
                player.Resources.Mushrooms += reward.Mushrooms;
                player.Resources.AvailableResources.Add(reward.ResourceReward);
                player.Resources.AvailableFragments.Add(reward.ItemFragments);
                point.State = WorldPointState.ReadyForResearch;
                s.Send(reward);
                s.Send(player.Resources);
            }
            else if (point.IsReadyForResearch() || point.IsResearchInProgress())
            {
                if (point.IsReadyForResearch())
                {
                    var time = player.Tutorial.TutorialState == TutorialState.FullyCompleted ? WorldPointSharedFormulas.DefaultPointResearchTime : WorldPointSharedFormulas.DefaultTutorialResearchTime;
                    point.State = WorldPointState.ResearchInProgress;
                    point.SecondsToFinishResearch = (int)time.TotalSeconds;
                }
                if (m.TryImmediateResearch && player.TryPay(0, point.ImmediateResearchPrice))
                {
                    point.SetAsResearchComplete();
                    s.Send(player.Resources);
                }
            }
            s.Send(new WorldPointEventDto { Point = point });
        }

        /// <summary>
        /// The current city's first closed point comes under battle; null when there is none.
        /// </summary>
        public static WorldPointDto StartBattleForPoint(ServerSession s)
        {
            var map = s.Player.Map;
            var point = map.WorldPoints.FirstOrDefault(p => p.City == map.CurrentCity && p.IsClosed());
            if (point != null)
            {
                point.State = WorldPointState.BattleForPointActive;
                map.CurrentBattlePoint = WorldPointId.From(point);
                s.Send(new WorldPointEventDto { Point = point });
                s.Send(WorldPointBattleStartedEvent.From(map.CurrentBattlePoint));
            }
            return point;
        }

        /// <summary>
        /// A won point is ready for research, a lost one closed again.
        /// </summary>
        public static void EndBattleForPoint(ServerSession s, WorldPointDto point, bool won)
        {
            point.State = won ? WorldPointState.ReadyForResearch : WorldPointState.Closed;
            s.Player.Map.CurrentBattlePoint = null;
            s.Send(new WorldPointEventDto { Point = point });
        }
    }
}
