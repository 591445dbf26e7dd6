/*
 * Scenery a battle can use; Subterranean is zero and so the default.
 */
namespace StormTypes.Entities.Scenes
{
    public enum BattleBackground
    {
        Subterranean,
        SubterraneanCrystals,
        SubterraneanExit,
        ForestBeehive,
        ForestRoad,
        ForestDen,
    }
}
