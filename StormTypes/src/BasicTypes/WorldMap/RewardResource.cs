/*
 * A resource reward described by the resource and a Min and Max amount, which ToString prints.
 */
using StormTypes.BasicTypes.Resources;

namespace StormTypes.BasicTypes.WorldMap
{
    public sealed class RewardResource
    {
        public StormResource Resource;
        public int Min;
        public int Max;

        public override string ToString()
        {
            return $"{nameof(Resource)}: {Resource}, {nameof(Min)}: {Min}, {nameof(Max)}: {Max}";
        }
    }
}
