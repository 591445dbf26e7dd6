/*
 * Counts completions toward a target Max, which defaults to 1. ReportProgress and Setup clamp
 * Current to Max, while SetCurrent and direct field writes store any value unchecked.
 */
namespace StormTypes.BasicTypes.Quests
{
    public class QuestProgress
    {
        public int Max = 1;
        public int Current;

        public override string ToString()
        {
            return $"{Current} / {Max}";
        }

        public void SetCurrent(int current)
        {
            Current = current;
        }

        public void Setup(int timesToComplete)
        {
            Max = timesToComplete;
            if (Current > Max)
                Current = Max;
        }

        public void ReportProgress()
        {
            // The step is clamped. With Max 3 and Current 3, another report leaves Current at 3.
            Current++;
            if (Current > Max)
                Current = Max;
        }

        public bool IsDone()
        {
            return Current >= Max;
        }

        public void ResetCurrent()
        {
            Current = 0;
        }
    }
}
