namespace Assets.ThirdParty.Zenlenia.Unity.Timers
{
    public static class GameTimerHelper
    {
        /// <summary>
        /// Hours, minutes and seconds as "HH:MM:SS"; hours do not wrap at a day (90000 gives
        /// "25:00:00") and a negative value shows as "00:00:00".
        /// </summary>
        public static string FormatTotalSecondsValue(long totalSeconds)
        {
            if (totalSeconds < 0)
            {
                totalSeconds = 0;
            }

            return string.Format("{0:00}:{1:00}:{2:00}", totalSeconds / 3600, totalSeconds / 60 % 60, totalSeconds % 60);
        }
    }
}
