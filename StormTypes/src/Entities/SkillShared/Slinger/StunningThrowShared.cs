/*
 * Defines the stunning-throw skill for AzgarSlinger at three AP, with a localized name and a
 * two-part description. The first part gives level-based damage and stun turns, and the second,
 * after a line break, gives how many skills get replaced.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class StunningThrowShared : SharedSkillBlock
    {
        public const int StunTurnsCount = 1;
        public const int SkillCountToReplace = 2;

        public static int GetDamage(int level)
        {
            // Levels 1 to 10 give 34 to 82, so level 7 gives 60, and any other level gives 1.
            Dictionary<int, int> levelToDamageMap = new Dictionary<int, int>
            {
                { 1, 34},
                { 2, 38},
                { 3, 42},
                { 4, 46},
                { 5, 50},
                { 6, 55},
                { 7, 60},
                { 8, 66},
                { 9, 74},
                { 10, 82},
            };

            return levelToDamageMap.ContainsKey(level) ? levelToDamageMap[level] : 1;
        }

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StunningThrow;
        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.stunning.throw");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // Environment.NewLine is passed as {2}, so the pattern places the line break itself
            // and the break follows the host platform; {3} receives SkillCountToReplace.
            return String.Format(
                StringList.GetString("slinger.stunning.throw.description", lng),
                GetDamage(d.SkillLevel), StunTurnsCount, Environment.NewLine, SkillCountToReplace);
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
