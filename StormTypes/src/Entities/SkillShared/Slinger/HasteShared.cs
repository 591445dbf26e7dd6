/*
 * Defines the haste skill for AzgarSlinger at two AP, with a localized name and a description that
 * combines a one-turn attack buff, a level-based bonus damage and a one-turn haste.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class HasteShared : SharedSkillBlock
    {
        public const int AttackBuffTurns = 1;
        public const int HasteTurns = 1;

        public static int GetBonusDamage(int skillLevel)
        {
            // Bonus damage rises by one per level from 6 at level 1 to 14 at level 9, then jumps
            // to 16 at level 10, and levels outside 1 to 10 give 1.
            Dictionary<int, int> levelToIncMap = new Dictionary<int, int>
            {
                { 1, 6},
                { 2, 7},
                { 3, 8},
                { 4, 9},
                { 5, 10},
                { 6, 11},
                { 7, 12},
                { 8, 13},
                { 9, 14},
                { 10, 16},
            };

            return levelToIncMap.ContainsKey(skillLevel) ? levelToIncMap[skillLevel] : 1;
        }

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Haste;

        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.haste.shared");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // The argument order fixes the placeholders: {0} is the buff turns, {1} the bonus
            // damage and {2} the haste turns, so the localized pattern must use the same indices.
            return string.Format(
                StringList.GetString("slinger.haste.description", lng),
                AttackBuffTurns,
                GetBonusDamage(d.SkillLevel),
                HasteTurns);
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
