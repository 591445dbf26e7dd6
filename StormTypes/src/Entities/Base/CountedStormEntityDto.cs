/*
 * Pairs a StormEntityDto with a count and formats both as text in ToString.
 */
namespace StormTypes.Entities.Base
{
    public class CountedStormEntityDto
    {
        public int Count;

        public StormEntityDto Entity;

        public override string ToString()
        {
            return $"{nameof(Count)}: {Count}, {nameof(Entity)}: {Entity}";
        }
    }
}
