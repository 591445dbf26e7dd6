/*
 * Describes the arbalester's strong shot costing 4 AP, with a damage table and a one-turn
 * slow-down value for its localized description.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class StrongShotShared : SharedSkillBlock
    {
        public const int SlowDownTurns = 1;
        
        public override int ApCost { get; protected set; } = 4;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StrongShot;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.strong.shot");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Levels 1 to 10 give 50 to 120 with steps of 5, 5, 6, 8, 8, 8, 8, 10 and 12; other levels
        /// return 1. Level 5 gives 74.
        /// </summary>
        public static int GetDamage(int skillLevel)
        {
            var t = new Dictionary<int, int>
            {
                {1, 50}, 
                {2, 55},
                {3, 60}, 
                {4, 66},
                {5, 74}, 
                {6, 82}, 
                {7, 90}, 
                {8, 98}, 
                {9, 108}, 
                {10, 120}, 
            };
            return t.ContainsKey(skillLevel) ? t[skillLevel] : 1;
        }
        
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng)
        {
            var damage = GetDamage(d.SkillLevel);
            // {0} is the damage and {1} SlowDownTurns, 1.
            return string.Format(StringList.GetString("arbalester.strong.shot.description", lng), 
                damage, SlowDownTurns);
        }
    }
}
