/*
 * Keeps one shared instance of every concrete skill block in this assembly, keyed by its skill,
 * and answers lookups by skill or by owning character. The static constructor finds the types by
 * reflection, creates each one through its parameterless constructor and files it under its Anchor
 * before any lookup runs.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace StormTypes.Entities.SkillShared
{
    public static class SkillToCharacter
    {
        static readonly Dictionary<StormSkill, SharedSkillBlock> Cache = new Dictionary<StormSkill, SharedSkillBlock>();

        static SkillToCharacter()
        {
            IEnumerable<System.Type> skills =
                    typeof(SharedSkillBlock).Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(SharedSkillBlock)));
            foreach (System.Type type in skills)
            {
                if (System.Activator.CreateInstance(type) is SharedSkillBlock instance)
                    Cache.Add(instance.Anchor, instance);
            }
        }

        public static IEnumerable<SharedSkillBlock> ToAvailableSkill(this StormCharacter character)
        {
            // The filter is lazy and runs again on each enumeration, and results come in
            // dictionary order rather than any skill order.
            return Cache.Values.Where(t => t.Owner == character);
        }

        public static StormCharacter Character(StormSkill skill)
        {
            return StormCharacter.AzgarBerserker;
        }

        public static SharedSkillBlock ToSharedSkill(this StormSkill skill)
        {
            if(Cache.ContainsKey(skill))
            {
                return Cache[skill];
            }
            // An unknown skill gives null, so callers must check the result before using it.
            return null;
        }
    }
    public abstract class SharedSkillBlock
    {
        public abstract int ApCost { get; protected set; }
        public abstract StormSkill Anchor { get; protected set; }
        protected abstract LanguageToStringTable ShortName { get; }
        public string GetVisibleName(StormSystemLanguage lng)
        {
            return ShortName.ToString(lng);
        }

        public StormCardType Type { get; protected set; } = StormCardType.Defensive;
        public abstract string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng);

        public abstract StormCharacter Owner { get; protected set; }
    }
}
