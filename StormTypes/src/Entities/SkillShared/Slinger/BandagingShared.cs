/*
 * Defines the bandaging skill for AzgarSlinger at two AP, with a localized name and a description
 * stating how many hit points it restores at a given skill level.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class BandagingShared : SharedSkillBlock
    {
        public static int GetHpRestorePoints(int level)
        {
            // This uses the same curve as the prop-up shield: level 1 restores 24, level 10
            // restores 55, and a level outside 1 to 10 restores 1.
            Dictionary<int, int> levelToIncMap = new Dictionary<int, int>
            {
                { 1, 24},
                { 2, 26},
                { 3, 28},
                { 4, 30},
                { 5, 34},
                { 6, 38},
                { 7, 42},
                { 8, 46},
                { 9, 50},
                { 10, 55},
            };

            return levelToIncMap.ContainsKey(level) ? levelToIncMap[level] : 1;
        }

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Bandaging;
        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.bandaging");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // The value is looked up from the caller's level, and the level 0 of a default
            // DataForSkillDescription lands on the fallback of 1.
            int hpPoints = GetHpRestorePoints(d.SkillLevel);
            return string.Format(
                StringList.GetString("slinger.bandaging.description", lng),
                hpPoints);
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
