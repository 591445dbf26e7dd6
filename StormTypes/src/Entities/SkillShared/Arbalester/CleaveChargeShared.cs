/*
 * Describes the arbalester's wound-inflicting skill: its AP cost, owner and name, a
 * level-to-wound-damage table and a localized description built from that table.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class CleaveChargeShared : SharedSkillBlock
    {
        public const int WoundTurns = 3;
        
        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.CleaveCharge;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.cleave.charge");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Levels 1 to 10 map to 8 through 20, rising by one up to level 7 and then by two; any
        /// other level, such as 0 or 11, falls back to 1. The table is rebuilt on each call.
        /// </summary>
        public static int GetWoundDamage(int skillLevel)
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
            var damage = GetWoundDamage(d.SkillLevel);
            // Fills {0} with the wound damage and {1} with WoundTurns, 3; at level 8 that is 16
            // and 3.
            return string.Format(StringList.GetString("arbalester.cleave.charge.description", lng), 
                damage, WoundTurns);
        }
    }
}
