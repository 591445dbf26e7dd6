/*
 * A world map point that extends the city-and-index id with a state, a chest index and a
 * self-running research countdown. The state checks each compare State against one enum value. The
 * research price comes from the mushroom formula while research runs and from a default otherwise.
 * SetAsResearchComplete moves the point to reward pickup and zeroes the timer.
 */
using StormTypes.BasicTypes.Map;
using StormTypes.SharedFormulas.Mushrooms;
using StormTypes.SharedFormulas.WorldMap;

namespace StormTypes.BasicTypes.WorldMap
{
    public sealed class WorldPointDto : WorldPointId
    {
        public WorldPointState State = WorldPointState.Invalid;
        public int SecondsToFinishResearch
        {
            get => Timer.SecondsRemaining;
            set => Timer.UpdateValue(value);
        }

        public int ImmediateResearchPrice
        {
            get
            {
                // Only a running research is priced by the seconds left; any other state,
                // including Invalid, uses the default price.
                if (IsResearchInProgress())
                    return MushroomsImmediateFormulas.GetPriceForImmediateResearch(SecondsToFinishResearch);

                return WorldPointSharedFormulas.GetDefaultImmediateResearchPrice();
            }
        }

        public AutomaticTimerBlock Timer { get; } = new AutomaticTimerBlock();
        /// <summary>
        /// Stays -1 until a chest index is assigned.
        /// </summary>
        public int ChestIndex = -1;

        public override string ToString()
        {
            return $"{base.ToString()}, ChestId:{ChestIndex} {nameof(State)}: {State}, {nameof(SecondsToFinishResearch)}: {SecondsToFinishResearch} ";
        }

        public void SetAsResearchComplete()
        {
            State = WorldPointState.ReadyForPickReward;
            // Zeroing the timer makes IsReadyToPickReward and DiscoverTimerFinished true right
            // away.
            SecondsToFinishResearch = 0;
        }

        public bool IsEquals(WorldPointDto comparand)
        {
            return IsEquals(this, comparand);
        }

        public bool IsClosed()
        {
            return State == WorldPointState.Closed;
        }

        public static bool IsEquals(WorldPointDto w1, WorldPointDto w2)
        {
            // Compares only City and Index, ignoring state, chest and timer. A null argument
            // throws.
            return w1.City == w2.City && w1.Index == w2.Index;
        }

        public bool IsEquals(WorldPointId wpid)
        {
            return Index == wpid.Index && City == wpid.City;
        }

        public bool IsReadyToPickReward()
        {
            // Needs both the pickup state and an expired countdown, so a point set to
            // ReadyForPickReward with seconds still left is not ready.
            return State == WorldPointState.ReadyForPickReward && !(this.SecondsToFinishResearch > 0);
        }

        public bool IsInBattle()
        {
            return State == WorldPointState.BattleForPointActive;
        }

        public bool IsResearchInProgress()
        {
            return State == WorldPointState.ResearchInProgress;
        }

        public bool IsReadyForResearch()
        {
            return State == WorldPointState.ReadyForResearch;
        }

        /// <summary>
        /// Also true for a timer that was never set, since an unset timer reads 0.
        /// </summary>
        public bool DiscoverTimerFinished()
        {
            return SecondsToFinishResearch <= 0;
        }
    }
}
