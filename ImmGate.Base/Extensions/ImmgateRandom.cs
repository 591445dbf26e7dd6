using System;

namespace ImmGate.Base.Extensions
{
    /// <summary>
    /// One shared random source for the whole process.
    /// </summary>
    public static class ImmgateRandom
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// A value from min to max, both included.
        /// </summary>
        public static int GetNextInludingMax(int min, int max)
        {
            lock (Random)
            {
                return Random.Next(min, max + 1);
            }
        }
    }
}
