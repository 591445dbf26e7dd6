/*
 * Describes the arbalester's piercing shot: AP cost 3, owner, name, a level-to-damage table and a
 * localized description.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class PiercingShotShared : SharedSkillBlock
    {
        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.PiercingShot;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.piercing.shot");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Levels 1 to 10 give 22 to 50, two per level through level 5 and four per level after;
        /// other levels return 1. Level 6 gives 34.
        /// </summary>
        public static int GetDamage(int skillLevel)
        {
            var t = new Dictionary<int, int>
            {
                {1, 22}, 
                {2, 24},
                {3, 26}, 
                {4, 28},
                {5, 30}, 
                {6, 34}, 
                {7, 38}, 
                {8, 42}, 
                {9, 46}, 
                {10, 50}, 
            };
            return t.ContainsKey(skillLevel) ? t[skillLevel] : 1;
        }
        
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng)
        {
            var damage = GetDamage(d.SkillLevel);
            // Only {0} is supplied, so a template using a higher index makes string.Format throw
            // FormatException.
            return string.Format(StringList.GetString("arbalester.piercing.shot.description", lng), 
                damage);
        }
    }
}
