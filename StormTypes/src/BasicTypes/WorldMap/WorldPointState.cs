/*
 * States of a world map point, covering battle, research, reward pickup and ladder pending.
 */
namespace StormTypes.BasicTypes.WorldMap
{
    public enum WorldPointState
    {
        Invalid,
        Closed,
        BattleForPointActive,
        ReadyForResearch,
        ResearchInProgress,
        ReadyForPickReward,
        BattleWonStep,
        OficcialLadderPending,
    }
}
