/*
 * Tests of the dispatch and rule code the blocks use, run without a server. A private emitter
 * raises messages by hand into the map and resources blocks, which are built with a null client.
 * The tests check which events are raised and what the blocks answer from the latest snapshot.
 */
using System.Collections.Generic;
using System.Linq;

using ImmGate.Base.Events;

using StormApi.EventProcessing;

using StormTypes.BasicTypes.Map;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Messages;
using StormTypes.Messages.FromServer;
using StormTypes.Messages.FromServer.Basic;
using StormTypes.Messages.FromServer.Resources;
using StormTypes.Messages.FromServer.World;
using StormTypes.SharedFormulas.Items;

using Xunit;

namespace StormApi.Tests
{
    /// <summary>
    /// The rules the blocks' jobs rest on, fed by hand.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Lets a test push any message straight into a block's MessageReceived subscription,
        /// synchronously on the calling thread.
        /// </summary>
        private sealed class Emitter : IPmbMessageEmitter
        {
            public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

            public void Raise(ProtocolMessageBase message)
            {
                MessageReceived?.Invoke(this, message);
            }
        }

        [Fact]
        public void MessageToActionDispatchesByExactTypeToEveryHandler()
        {
            var dispatch = new MessageToAction();
            var calls = new List<string>();
            dispatch.RegisterType<StormServerMessage>(m => calls.Add("base"));
            dispatch.RegisterType<TextNotificationDto>(m => calls.Add("first " + m.Message));
            dispatch.RegisterType<TextNotificationDto>(m => calls.Add("second " + m.Message));

            // Dispatch goes by exact type. The handler for the base type is not called for the
            // text notification, both text handlers run in registration order, and a type with no
            // handler of its own returns false.
            Assert.True(dispatch.CallByType(new TextNotificationDto { Message = "x" }));
            Assert.False(dispatch.CallByType(new BasicMessage()));
            Assert.Equal(new[] { "first x", "second x" }, calls);
        }

        [Fact]
        public void BattleForPointIsWonOrLostOnlyWhenThePointLeavesTheBattle()
        {
            var emitter = new Emitter();
            var map = new WorldMapApiBlock(emitter, null);
            var won = new List<int>();
            var lost = new List<int>();
            map.OnBattleForPointWon += (s, p) => won.Add(p.Index);
            map.OnBattleForPointLost += (s, p) => lost.Add(p.Index);
            var snapshot = new MapSnapshotDto();
            // Points 1, 2 and 4 start in battle, point 3 in research.
            snapshot.WorldPoints.AddRange(new[] { WorldPointState.BattleForPointActive, WorldPointState.BattleForPointActive, WorldPointState.ResearchInProgress, WorldPointState.BattleForPointActive }
                                              .Select((state, i) => new WorldPointDto { City = WorldCity.IntroCamp, Index = i + 1, State = state }));
            emitter.Raise(snapshot);

            // The changes, in order: 1 to Closed, 2 to ReadyForResearch, 3 to ReadyForResearch
            // from research, 4 to ReadyForPickReward, then 1 again. ChestIndex carries each
            // point's index so the update can be seen in the snapshot.
            foreach (var change in new[] { 1, 2, 3, 4, 1 }.Zip(new[] { WorldPointState.Closed, WorldPointState.ReadyForResearch, WorldPointState.ReadyForResearch, WorldPointState.ReadyForPickReward, WorldPointState.ReadyForResearch },
                                                              (index, state) => new WorldPointDto { City = WorldCity.IntroCamp, Index = index, State = state, ChestIndex = index }))
            {
                emitter.Raise(new WorldPointEventDto { Point = change });
            }

            // Point 1 going to Closed is the only loss and point 2 going to ReadyForResearch the
            // only win. Point 4 leaving for ReadyForPickReward raises neither, and point 1's
            // second change raises nothing because it is no longer in battle.
            Assert.Equal(new[] { 1 }, lost);
            Assert.Equal(new[] { 2 }, won);
            // The change to point 4 shows up in the block's snapshot at list position 3.
            Assert.Equal(4, map.Snapshot.WorldPoints[3].ChestIndex);
        }

        [Fact]
        public void MaxPointsCountOpenPointsInEveryCity()
        {
            var emitter = new Emitter();
            var map = new WorldMapApiBlock(emitter, null);
            var snapshot = new MapSnapshotDto { CurrentCity = WorldCity.IntroCamp };
            // Three open points in the current city, plus a closed one in another city.
            snapshot.WorldPoints.AddRange(Enumerable.Range(1, 3).Select(i => new WorldPointDto { City = WorldCity.IntroCamp, Index = i, State = WorldPointState.ReadyForResearch }));
            snapshot.WorldPoints.Add(new WorldPointDto { City = WorldCity.ForestCamp, Index = 1, State = WorldPointState.Closed });
            emitter.Raise(snapshot);
            Assert.False(map.IsMaxPointsReached);

            // Changing the raised snapshot, without raising it again, flips the flag. So the block
            // reads that same snapshot object when asked, and the fourth open point counts even
            // though it lies in the other city.
            snapshot.WorldPoints[3].State = WorldPointState.BattleForPointActive;
            Assert.True(map.IsMaxPointsReached);
        }

        [Fact]
        public void ResourcesChecksReadTheLatestSnapshot()
        {
            var emitter = new Emitter();
            var resources = new ResourcesApiBlock(emitter, null);
            // Before any snapshot arrives, even one coin is not enough.
            Assert.False(resources.IsEnoughCoinsToPay(1));
            var snapshot = new ResourcesSnapshotDto { Coins = 100, Mushrooms = 2 };
            snapshot.AvailableResources.Set(StormResource.Cloth, 5);
            snapshot.AvailableFragments.Set(ItemFragment.Axe, 3);
            emitter.Raise(snapshot);

            // Holding exactly 100 coins pays a price of 100, so the check is inclusive; a price of
            // 101 fails.
            Assert.True(resources.IsEnoughCoinsToPay(100));
            Assert.False(resources.IsEnoughCoinsToPay(new ItemUpgradePriceRecord(101)));
            Assert.True(resources.IsEnoughResourcesToPay(new ItemUpgradePriceRecord(100)));
            // With 2 mushrooms, the boundary lies between 3600 and 3601 seconds. This matches the
            // three mushrooms FormulasTests expects for 3601 seconds.
            Assert.True(resources.IsEnoughMushroomsToFinish(3600));
            Assert.False(resources.IsEnoughMushroomsToFinish(3601));
            // Fragments count too: three axe fragments meet a price of three but not one of four.
            Assert.True(resources.IsEnoughResourcesToPay(ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 5, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Axe, 3)));
            Assert.False(resources.IsEnoughResourcesToPay(ItemUpgradePriceRecord.Weapon(0, StormResource.Cloth, 5, StormResource.Iron, 0, StormResource.Leather, 0, ItemFragment.Axe, 4)));
            // Iron never appeared in the snapshot, so it counts as zero and a price of one iron
            // fails.
            Assert.False(resources.IsEnoughResourcesToPay(ItemUpgradePriceRecord.Item(0, StormResource.Cloth, 1, StormResource.Iron, 1, StormResource.Leather, 0)));
            Assert.Equal(5, resources.GetAmountOf(StormResource.Cloth));
            Assert.Equal(0, resources.GetAmountOf(StormResource.Iron));
            Assert.Equal(3, resources.GetAmountOf(ItemFragment.Axe));
        }
    }
}
