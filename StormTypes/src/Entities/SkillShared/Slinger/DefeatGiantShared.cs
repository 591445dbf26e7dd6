/*
 * Defines the defeat-giant skill for AzgarSlinger at four AP, with a localized name and a
 * description carrying a damage value that depends on skill level.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class DefeatGiantShared : SharedSkillBlock
    {
        public static int GetDamage(int skillLevel)
        {
            // Damage climbs from 50 at level 1 to 120 at level 10, so level 4 gives 66, and any
            // level outside that range gives 1.
            Dictionary<int, int> levelToIncMap = new Dictionary<int, int>
            {
                { 1, 50},
                { 2, 55},
                { 3, 60},
                { 4, 66},
                { 5, 74},
                { 6, 82},
                { 7, 90},
                { 8, 98},
                { 9, 108},
                { 10, 120},
            };

            return levelToIncMap.ContainsKey(skillLevel) ? levelToIncMap[skillLevel] : 1;
        }

        public override int ApCost { get; protected set; } = 4;
        public override StormSkill Anchor { get; protected set; } = StormSkill.DefeatGiant;

        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.defeat.giant");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // Only placeholder {0} is filled, with the damage for d.SkillLevel.
            return string.Format(
                StringList.GetString("slinger.defeat.giant.description", lng),
                GetDamage(d.SkillLevel));
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
