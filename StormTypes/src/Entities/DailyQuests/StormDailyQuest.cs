/*
 * Kinds of daily quest, with Invalid as the zero value.
 */
namespace StormTypes.Entities.DailyQuests
{
    public enum StormDailyQuest
    {
        Invalid,
        Dummy,
        StillThere,
        Dominator,
        WonSeries,
        WinWithRandomUnit,
    }
}
