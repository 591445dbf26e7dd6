/*
 * Describes the Bowgirl's fire arrow skill, which costs 2 AP. A level table gives its damage, and
 * FormatDescription puts that number into the localized description template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.BowGirl {
    public sealed class FireArrowShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.FireArrow;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.fire.arrow");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 1 up to level 3 and by 2 after it, from 12 at level 1 to 28 at level
            // 10, so level 4 gives 16.
            var hash = new Dictionary<int, int> { { 1, 12 }, { 2, 13 }, { 3, 14 }, { 4, 16 }, { 5, 18 }, { 6, 20 }, { 7, 22 }, { 8, 24 }, { 9, 26 }, { 10, 28 } };
            // Levels outside 1 to 10 return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("bow.girl.fire.arrow.description", lng);
            // Only {0} is filled in the template, with the damage for the level, for example 18 at
            // level 5.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }

    }
}
