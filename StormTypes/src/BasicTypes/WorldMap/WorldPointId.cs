/*
 * Identifies a world map point by city and index. Equality and hashing use only those two fields,
 * so separately built ids with the same city and index match in hash collections.
 */
using StormTypes.BasicTypes.Map;

namespace StormTypes.BasicTypes.WorldMap
{
    public class WorldPointId
    {
        public int Index;
        public WorldCity City;

        public string Name => Index.ToString();

        /// <summary>
        /// Requires a positive index and a city other than Invalid, so index 0 is never valid.
        /// </summary>
        public bool IsValid => Index > 0 && City != WorldCity.Invalid;

        public static WorldPointId From(WorldPointId id)
        {
            return new WorldPointId()
            {
                Index = id.Index,
                City = id.City
            };
        }

        public static WorldPointId From(WorldCity city, int index)
        {
            return new WorldPointId()
            {
                City = city,
                Index = index
            };
        }

        private bool Equals(WorldPointId other)
        {
            return Index == other.Index && City == other.City;
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The type test also accepts subclasses such as WorldPointDto, comparing only their
            // city and index.
            return obj is WorldPointId && Equals((WorldPointId) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the index by 397 and XORs in the city's enum value; unchecked lets
                // the multiply wrap instead of throwing. For example, index 2 and city value 1
                // give 794 ^ 1 = 795.
                return (Index * 397) ^ (int) City;
            }
        }

        public override string ToString()
        {
            return $"{nameof(Index)}: {Index}, {nameof(City)}: {City}";
        }
    }
}
