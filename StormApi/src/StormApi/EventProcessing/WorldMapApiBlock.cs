/*
 * Holds the client's view of the world map and turns server messages into finer-grained events. A
 * MapSnapshotDto replaces Snapshot outright. Point events patch the matching point in place, and
 * promotion and battle-start events each set one field on Snapshot. ReportResearchLocation changes
 * a point locally and raises OnWorldPointEvent before the request is sent. The query helpers
 * evaluate against whatever Snapshot currently holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes;
using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Reward;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.WorldMap;
using StormTypes.Messages.FromServer.World;
using StormTypes.SharedFormulas.WorldMap;

namespace StormApi.EventProcessing
{
    public sealed class WorldMapApiBlock : BaseApiBlock
    {
        /// <summary>
        /// Reads through Snapshot, so it reflects both a replaced snapshot and the latest
        /// battle-start event.
        /// </summary>
        public WorldPointId ActiveBattlePoint => Snapshot.CurrentBattlePoint;

        /// <summary>
        /// Filled in place from each RewardInfoDto and never reassigned.
        /// </summary>
        public readonly RewardInfoDto RewardInfo = new RewardInfoDto();
        public event ImmGateEventHandler<RewardInfoDto> OnRewardInfo;
        public event ImmGateEventHandler<SceneChangeRequired> SceneChangeRequired;

        /// <summary>
        /// Replaced by reference on each MapSnapshotDto, which discards any local changes
        /// ReportResearchLocation made to the previous instance.
        /// </summary>
        public MapSnapshotDto Snapshot { get; private set; } = new MapSnapshotDto();

        public event ImmGateEventHandler<MapSnapshotDto> OnMapSnapshotUpdated;

        public event ImmGateEventHandler<WorldPointBattleStartedEvent> OnBattleStarted;
        public event ImmGateEventHandler<WorldPointEventDto> OnWorldPointEvent;
        public event ImmGateEventHandler<WorldPromotionEvent> OnCityPromoted;
        public event ImmGateEventHandler<WorldPointDto> OnBattleForPointLost;
        public event ImmGateEventHandler<WorldPointDto> OnBattleForPointWon;

        /// <summary>
        /// Returns false, with dto set to null, when no point matches.
        /// </summary>
        public bool LocatePoint(WorldPointId id, out WorldPointDto dto)
        {
            dto = Snapshot.WorldPoints.FirstOrDefault(t => t.Equals(id));
            return dto != null;
        }

        protected override void Reset()
        {

        }

        public WorldMapApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<RewardInfoDto>(x =>
            {
                x.MapPropertiesWithFieldsTo(RewardInfo);
                OnRewardInfo?.Invoke(this, x);
            });
            RegisterType<SceneChangeRequired>(x => { SceneChangeRequired?.Invoke(this, x); });
            RegisterType<WorldPointEventDto>(UpdatePoint);
            RegisterType<WorldPromotionEvent>((x) =>
            {
                // Only CurrentCity changes; the snapshot's points are not refreshed by a
                // promotion.
                Snapshot.CurrentCity = x.NewCity;
                DoCityPromoted(x);
            });
            RegisterType<WorldPointBattleStartedEvent>((x) =>
            {
                // The battle point is set before OnBattleStarted is raised, so ActiveBattlePoint
                // already returns it inside handlers.
                Snapshot.CurrentBattlePoint = x.Point;
                DoOnBattleStarted(x);
            });
            RegisterType<MapSnapshotDto>((x) =>
            {
                Snapshot = x;
                OnMapSnapshotUpdated?.Invoke(this, x);
            });
        }
        public void ReportResearchLocation(ResearchWorldPointRequest request, bool isTutorActive)
        {
            // The local point changes only if it is ReadyForResearch and no other point is already
            // being researched. The request is sent to the server in every case.
            var point = Snapshot.WorldPoints.FirstOrDefault(t => t.IsEquals(request.Point));
            if (point != null && point.State == WorldPointState.ReadyForResearch && !IsAnyPointInResearch())
            {
                // Uses the tutorial research time when a tutor is active and the default time
                // otherwise. The int cast truncates TotalSeconds, so 90.9 seconds would become 90.
                point.SecondsToFinishResearch = (int)(isTutorActive ? WorldPointSharedFormulas.DefaultTutorialResearchTime.TotalSeconds : WorldPointSharedFormulas.DefaultPointResearchTime.TotalSeconds);
                point.State = WorldPointState.ResearchInProgress;
                // Listeners receive a new WorldPointEventDto that wraps this same point object.
                DoOnWorldPointEvent(point);
            }
            client.SendMessageAsync(request);
        }
        private void DoOnWorldPointEvent(WorldPointEventDto pointDto)
        {
            OnWorldPointEvent?.Invoke(this, pointDto);
        }
        private void DoOnWorldPointEvent(WorldPointDto pointDto)
        {
            DoOnWorldPointEvent(new WorldPointEventDto() { Point = pointDto });
        }
        private void UpdatePoint(WorldPointEventDto wpe)
        {
            var pointWithFreshData = wpe.Point;
            // Points are matched with WorldPointDto.IsEquals. An event for a point missing from
            // the snapshot changes nothing locally, but OnWorldPointEvent is still raised for it.
            var original = Snapshot.WorldPoints.FirstOrDefault((t) => WorldPointDto.IsEquals(t, pointWithFreshData));
            if (original != null)
            {
                // The old state must be read before the mapping overwrites it, or the won/lost
                // checks below could never see BattleForPointActive.
                var oldState = original.State;
                pointWithFreshData.MapPropertiesWithFieldsTo(original);
                original.ChestIndex = pointWithFreshData.ChestIndex;
                // Only a point leaving BattleForPointActive counts. Closed means lost,
                // ReadyForResearch means won, and any other state raises neither event.
                if (oldState == WorldPointState.BattleForPointActive)
                {
                    var isBattleJustLost = pointWithFreshData.State == WorldPointState.Closed;
                    var isBattleJustWon = pointWithFreshData.State == WorldPointState.ReadyForResearch;
                    if (isBattleJustLost)
                        DoBattleForPointLost(pointWithFreshData);
                    if (isBattleJustWon)
                        DoBattleForPointWon(pointWithFreshData);
                }
            }

            // Raised after any lost or won event, so handlers of those events run first.
            OnWorldPointEvent?.Invoke(this, wpe);
        }
        private void DoBattleForPointLost(WorldPointDto e)
        {
            OnBattleForPointLost?.Invoke(this, e);
        }
        private void DoBattleForPointWon(WorldPointDto e)
        {
            OnBattleForPointWon?.Invoke(this, e);
        }
        private void DoCityPromoted(WorldPromotionEvent e)
        {
            OnCityPromoted?.Invoke(this, e);
        }
        private void DoOnBattleStarted(WorldPointBattleStartedEvent e)
        {
            OnBattleStarted?.Invoke(this, e);
        }

        public WorldCity CurrentCity => Snapshot.CurrentCity;

        public bool HasAnyPointReadyToPickReward() => Snapshot.WorldPoints.Any(t => t.IsReadyToPickReward());

        public bool HasAnyPointForResearch() => Snapshot.WorldPoints.Any(t => t.IsReadyForResearch());

        public bool IsAnyPointInResearch() => Snapshot.WorldPoints.Any(t => t.IsResearchInProgress());

        public bool HasAnyRewardPoints() => Snapshot.WorldPoints.Any(t => t.IsReadyToPickReward());

        /// <summary>
        /// Deferred: the predicate reads Snapshot.CurrentCity only when enumerated, so a promotion
        /// before then changes which points pass.
        /// </summary>
        public IEnumerable<WorldPointDto> CurrentCityPoints() => Snapshot.WorldPoints.Where(t => t.City == Snapshot.CurrentCity);

        /// <summary>
        /// Every state other than Closed counts as active.
        /// </summary>
        public IEnumerable<WorldPointDto> CurrentActivePoints() => Snapshot.WorldPoints.Where(t => t.State != WorldPointState.Closed);

        private const int maxCityPoints = WorldPointValues.MaxActivePoints;

        /// <summary>
        /// Counts active points across every city, not only the current one. Reaching the limit
        /// exactly counts as full: if MaxActivePoints were 5, five non-Closed points would return
        /// true.
        /// </summary>
        public bool IsMaxPointsReached => CurrentActivePoints().Count() >= maxCityPoints;
    }
}
