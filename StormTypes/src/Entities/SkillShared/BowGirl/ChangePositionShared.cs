/*
 * Describes the Bowgirl's change-position skill: it costs 3 AP, and level tables give its bonus
 * life and bonus damage. FormatDescription fetches the localized template for the chosen language
 * and fills it with those two values and the attack buff turn count. The class supplies only
 * numbers and text for the skill and applies no effect itself.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.BowGirl {
    public sealed class ChangePositionShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.ChangePosition;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.change.position");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;

        /// <summary> turni di buff sull'attacco </summary>
        public const int AttackBuffTurns = 2;

        /// <summary>
        /// valore di danno bonus in base al liv. abilità
        /// </summary>
        public static int GetBonusDamage(int skillLevel) {
            // Bonus damage runs from 10 at level 1 to 24 at level 10, rising by 1 up to level 5
            // and by 2 after it, so level 6 gives 16. A new dictionary is built on every call.
            var hash = new Dictionary<int, int> { { 1, 10 }, { 2, 11 }, { 3, 12 }, { 4, 13 }, { 5, 14 }, { 6, 16 }, { 7, 18 }, { 8, 20 }, { 9, 22 }, { 10, 24 } };
            // Any level outside 1 to 10, such as 0 or 11, returns 1 instead of throwing.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        /// <summary>
        /// valore di vita bonus in base al liv. abilità
        /// </summary>
        public static int GetBonusLifeFrom(int skillLevel) {
            // Bonus life for level 5 is 34, and the same fallback of 1 applies outside 1 to 10.
            var hash = new Dictionary<int, int> { { 1, 24 }, { 2, 26 }, { 3, 28 }, { 4, 30 }, { 5, 34 }, { 6, 38 }, { 7, 42 }, { 8, 46 }, { 9, 50 }, { 10, 55 } };
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("bow.girl.change.position.description", lng);
            // The arguments fill {0} with life, {1} with damage and {2} with turns, so their order
            // must match the template; at level 3 that gives 28, 12 and 2. If the template uses an
            // index past {2}, string.Format throws a FormatException.
            return string.Format(s
                , GetBonusLifeFrom(d.SkillLevel)
                , GetBonusDamage(d.SkillLevel)
                , AttackBuffTurns
                );
        }

    }
}
