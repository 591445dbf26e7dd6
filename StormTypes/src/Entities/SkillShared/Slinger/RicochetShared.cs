/*
 * Defines the ricochet skill for AzgarSlinger at three AP, with a localized name and a description
 * built from an attack increase that depends on level. The description also reads AttackBuffTurns
 * and MaxRicocheteCount from the constants.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class RicochetShared : SharedSkillBlock
    {
        public const int MinRicocheteCount = 1;
        public const int MaxRicocheteCount = 2;
        public const int MinAttackLevel = 10;
        public const int MaxAttackLevel = 24;

        public const int AttackBuffTurns = 1;

        public static int GetAttackUpOnValue(int skillLevel)
        {
            // MinAttackLevel is 10, so it serves twice here: as the value for level 5 and as the
            // key for level 10, which gives 16. The resulting table equals HasteShared's bonus
            // curve.
            Dictionary<int, int> levelToIncMap = new Dictionary<int, int>
            {
                { 1, 6},
                { 2, 7},
                { 3, 8},
                { 4, 9},
                { 5, MinAttackLevel},
                { 6, 11},
                { 7, 12},
                { 8, 13},
                { 9, 14},
                { MinAttackLevel, 16},
            };

            // FormatDescription passes the skill level here; an unknown level gives 1.
            return levelToIncMap.ContainsKey(skillLevel) ? levelToIncMap[skillLevel] : 1;
        }

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Ricochet;
        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.ricochet");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // {0} gets the attack increase, {1} gets AttackBuffTurns and {2} gets
            // MaxRicocheteCount, so level 3 yields 8, 1 and 2.
            return string.Format(
                StringList.GetString("slinger.ricochet.description", lng),
                GetAttackUpOnValue(d.SkillLevel), AttackBuffTurns, MaxRicocheteCount);
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
