/*
 * Shared daily-quest limits: three quests at a time, three quests per day, and a change period of
 * 24 hours.
 */
using System;

namespace StormTypes.SharedFormulas.DailyQuests
{
    public static class DailyQuestsSharedFormulas
    {
        public const int MaxDailyQuestsCount = 3;
        public const int MaxDailyQuestsPerDay = 3;

        public static TimeSpan QuestChangesEach = TimeSpan.FromHours(24);
    }
}
