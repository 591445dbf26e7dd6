using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.ThirdParty.Zenlenia.Unity.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Pairs the items of both sequences by position, up to the end of the shorter one.
        /// </summary>
        public static IEnumerable<TResult> ZipOld<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first,
            IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
        {
            using (var a = first.GetEnumerator())
            using (var b = second.GetEnumerator())
            {
                while (a.MoveNext() && b.MoveNext())
                {
                    yield return resultSelector(a.Current, b.Current);
                }
            }
        }

        /// <summary>
        /// The first item of each key, in order.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            return source.Where(item => seen.Add(keySelector(item))).ToList();
        }
    }
}
