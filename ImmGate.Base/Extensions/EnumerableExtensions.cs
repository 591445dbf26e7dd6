using System.Collections.Generic;
using System.Linq;

namespace ImmGate.Base.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// "[a, b, c]" for ToString overrides; a null sequence prints as "null".
        /// </summary>
        public static string ToPrettyString<T>(this IEnumerable<T> source)
        {
            if (source == null)
            {
                return "null";
            }
            return "[" + string.Join(", ", source.Select(x => x == null ? "null" : x.ToString())) + "]";
        }
    }
}
