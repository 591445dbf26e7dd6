/*
 * Keeps a countdown that runs down by itself. UpdateValue stores a seconds count together with the
 * moment it was set, and SecondsRemaining subtracts the whole seconds elapsed since then, never
 * returning less than zero.
 */
using System;

namespace StormTypes.BasicTypes
{
    public class AutomaticTimerBlock
    {
        private int secondsRemaining;
        private DateTime lastUpdate = DateTime.Now;

        public int SecondsRemaining
        {
            get
            {
                // Elapsed time is truncated to whole seconds. For example, set to 10 and read 3.7
                // s later, lost is 3 and the result is 7.
                int lost = (int)((DateTime.Now - lastUpdate).TotalSeconds);
                int result = secondsRemaining - lost;
                if (result < 1)
                    result = 0;
                return result;
            }
        }

        public void UpdateValue(int value)
        {
            secondsRemaining = value;
            lastUpdate = DateTime.Now;
        }

        public override string ToString()
        {
            return $"{nameof(SecondsRemaining)}: {SecondsRemaining}";
        }
    }
}
