/*
 * An immutable pair of integer bounds that can print itself as "min - max".
 */
using ImmGate.Base.Extensions;

namespace StormTypes.BasicTypes
{
    public sealed class MinMax
    {
        public readonly int Min;
        public readonly int Max;
        /// <summary>
        /// Each read draws a new random value from the shared helper, so two reads may differ.
        /// </summary>
        public int RandomBetween => ImmgateRandom.GetNextInludingMax(Min, Max);

        public MinMax(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public static MinMax From(int min, int max)
        {
            return new MinMax(min, max);
        }

        /// <summary>
        /// Builds a new instance on every access instead of sharing one.
        /// </summary>
        public static MinMax Zero => new MinMax(0, 0);

        public override string ToString()
        {
            return $"{Min} - {Max}";
        }
    }
}
