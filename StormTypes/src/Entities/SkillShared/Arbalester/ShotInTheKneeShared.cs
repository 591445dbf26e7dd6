/*
 * Describes the arbalester's knee shot with its AP cost, owner, name, per-level damage and a fixed
 * slow-down value fed into the localized description.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class ShotInTheKneeShared : SharedSkillBlock
    {
        public const int EnemySlowDown = 2;
        
        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.ShotInTheKnee;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.shot.in.the.knee");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Levels 1 to 10 give 26 to 60, stepping by 2, then by 4 up to level 8, then by 5; other
        /// levels return 1. Level 4 gives 34.
        /// </summary>
        public static int GetDamage(int skillLevel)
        {
            var t = new Dictionary<int, int>
            {
                {1, 26}, 
                {2, 28},
                {3, 30}, 
                {4, 34},
                {5, 38}, 
                {6, 42}, 
                {7, 46}, 
                {8, 50}, 
                {9, 55}, 
                {10, 60}, 
            };
            return t.ContainsKey(skillLevel) ? t[skillLevel] : 1;
        }
        
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng)
        {
            var damage = GetDamage(d.SkillLevel);
            // {0} is the damage and {1} EnemySlowDown, 2.
            return string.Format(StringList.GetString("arbalester.shot.in.the.knee.description", lng), 
                 damage, EnemySlowDown);
        }
    }
}
