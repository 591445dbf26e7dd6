/*
 * Helps show how a description changes between two states. FormatTextDelta pairs the numbers of
 * two texts by position, subtracts each pair, and writes every nonzero difference, formatted by a
 * caller-supplied function such as ToStringQuantity, right after its number in the first text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace StormTypes.Entities.SkillShared
{
    public static class TextFormatter
    {
        public static string ToStringQuantity(this int value)
        {
            // Positive values and zero use the first section, so 5 gives +5, 0 gives +0 and -3
            // gives -3.
            return value.ToString("+0;-#");
        }

        public static IEnumerable<TResult> Zip<TA, TB, TResult>(this IEnumerable<TA> seqA, IEnumerable<TB> seqB, Func<TA, TB, TResult> func)
        {
            // Because this is an iterator, the null checks run only when enumeration starts, not
            // at the call, and iteration stops at the end of the shorter sequence.
            if (seqA == null) throw new ArgumentNullException("seqA");
            if (seqB == null) throw new ArgumentNullException("seqB");
            using (var iteratorA = seqA.GetEnumerator())
            using (var iteratorB = seqB.GetEnumerator())
            {
                while (iteratorA.MoveNext() && iteratorB.MoveNext())
                {
                    yield return func(iteratorA.Current, iteratorB.Current);
                }
            }
        }

        public static string FormatTextDelta(string descriptionFirst, string descriptionSecond, Func<int, string> formatter)
        {
            Regex regexNumbers = new Regex("(\\d+)", RegexOptions.Multiline);

            // Matches are unsigned digit runs, so in -5 only 5 is captured, and a run too large
            // for int makes int.Parse throw OverflowException.
            List<Match> descriptionFirstMatch = regexNumbers.Matches(descriptionFirst).Cast<Match>().ToList();
            List<Match> descriptionSecondMatch = regexNumbers.Matches(descriptionSecond).Cast<Match>().ToList();


            if (descriptionSecondMatch.Count != descriptionFirstMatch.Count)
            {
                throw new Exception(
                    $"Digit groups desync. {nameof(descriptionFirstMatch)} has {descriptionFirstMatch.Count} group(s) but " +
                    $" {nameof(descriptionSecond)} has {descriptionSecondMatch.Count} group(s)");
            }
            var valueDeltaList = descriptionFirstMatch.Zip(descriptionSecondMatch,
                (from, to) =>
                {
                    int valueFirst = int.Parse(@from.Value);
                    int valueSecond = int.Parse(to.Value);
                    return valueSecond - valueFirst;
                }).ToList();

            StringBuilder source = new StringBuilder(descriptionFirst);
            int stringOffset = 0;
            for (var i = 0; i < descriptionFirstMatch.Count; i++)
            {
                var match = descriptionFirstMatch[i];
                string strToInsert = string.Empty;
                if (valueDeltaList[i] != 0)
                    strToInsert = formatter(valueDeltaList[i]);
                // Match indexes refer to the unmodified first text, so stringOffset adds back the
                // length of earlier insertions. For example, 24 and 1 against 26 and 1 becomes
                // 24+2 and 1.
                source.Insert(match.Index + match.Length + stringOffset, strToInsert);
                stringOffset += strToInsert.Length;
            }
            return source.ToString();
        }
    }
}
