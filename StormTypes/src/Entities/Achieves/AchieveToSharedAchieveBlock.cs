/*
 * Static lookup from achievement values to their shared definition blocks, with extension methods
 * that turn an achievement into a localized name or description. The cache starts empty and is
 * replaced wholesale by SetCache. Until then, lookups return null or fallback text. The raw
 * achievement resource bytes are also exposed, either as bytes or decoded as UTF-8.
 */
using System.Collections.Generic;
using System.Text;
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Achieves
{
    public static class AchieveToSharedAchieveBlock
    {
        private static Dictionary<StormAchieve, SharedAchieveBlock> Cache;

        static AchieveToSharedAchieveBlock()
        {
            Cache = new Dictionary<StormAchieve, SharedAchieveBlock>();
        }

        public static SharedAchieveBlock ToSharedItem(this StormAchieve s)
        {
            if (Cache.ContainsKey(s))
                return Cache[s];
            return null;
        }

        public static string GetRecString()
        {
            return Encoding.UTF8.GetString(Resource.Achieve);
        }

        public static byte[] GetResByte()
        {
            return Resource.Achieve;
        }

        /// <summary>
        /// Replaces the reference rather than copying the contents, so later changes to the passed
        /// dictionary show through. Passing null makes every lookup throw.
        /// </summary>
        public static void SetCache(Dictionary<StormAchieve, SharedAchieveBlock> cache)
        {
            Cache = cache;
        }

        public static string ToLocalazeName(this StormAchieve s)
        {
            SharedAchieveBlock block;
            if(Cache.TryGetValue(s, out block))
            {
                return StringList.GetString(block.ShortName, Translations.language);
            }
            return string.Format("Bad Name {0}", s.ToString());
        }

        public static string ToLocalazeDescription(this StormAchieve s, int val)
        {
            SharedAchieveBlock block;
            if (Cache.TryGetValue(s, out block))
            {
                string result =  StringList.GetString(block.Description, Translations.language);
                // The localized description is a format string, and val fills its first
                // placeholder.
                result = string.Format(result, val);
                return result;
            }
            return string.Format("Bad Description {0}", s.ToString());
        }

        /// <summary>
        /// Returns the cache keys in dictionary enumeration order; the list is empty before
        /// SetCache.
        /// </summary>
        public static List<StormAchieve> GetForSnapsot()
        {
            List<StormAchieve> result = new List<StormAchieve>();
            foreach (var pair in Cache)
            {
                result.Add(pair.Key);
            }
            return result;
        }
    }
}
