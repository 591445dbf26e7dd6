/*
 * Describes a stance skill costing 2 AP with three two-turn durations and two level tables, arrow
 * shield value and bonus damage, both feeding one localized description.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class ShotPositionShared : SharedSkillBlock
    {
        public const int AttackBuffTurns = 2;
        public const int SlowDownTurns = 2;
        public const int ArrowShieldTurns = 2;
        
        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.ShotPosition;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.shot.position");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Levels 1 to 9 give 6 through 14 in steps of one, then 16 at level 10; other levels
        /// return 1.
        /// </summary>
        public static int GetArrowShieldValue(int skillLevel)
        {
            var t = new Dictionary<int, int>
            {
                {1, 6}, 
                {2, 7},
                {3, 8}, 
                {4, 9},
                {5, 10}, 
                {6, 11}, 
                {7, 12}, 
                {8, 13}, 
                {9, 14}, 
                {10, 16}, 
            };
            return t.ContainsKey(skillLevel) ? t[skillLevel] : 1;
        }
        
        /// <summary>
        /// Same values as CleaveChargeShared.GetWoundDamage: 8 to 20, and 1 outside levels 1 to 10.
        /// </summary>
        public static int GetBonusDamage(int skillLevel)
        {
            var t = new Dictionary<int, int>
            {
                {1, 8}, 
                {2, 9},
                {3, 10}, 
                {4, 11},
                {5, 12}, 
                {6, 13}, 
                {7, 14}, 
                {8, 16}, 
                {9, 18}, 
                {10, 20}, 
            };
            return t.ContainsKey(skillLevel) ? t[skillLevel] : 1;
        }
        
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng)
        {
            var bonusDamage = GetBonusDamage(d.SkillLevel);
            var shield = GetArrowShieldValue(d.SkillLevel);
            // Placeholders follow argument order, not computation order: {0} shield, {1}
            // AttackBuffTurns, {2} bonus damage, {3} SlowDownTurns, {4} ArrowShieldTurns; at level
            // 10 that is 16, 2, 20, 2, 2.
            return string.Format(StringList.GetString("arbalester.shot.position.description", lng), 
                shield, AttackBuffTurns, bonusDamage, SlowDownTurns, ArrowShieldTurns);
        }
    }
}
