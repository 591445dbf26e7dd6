/*
 * Describes the Bowgirl's tracer shot skill, which costs 2 AP. A level table sets its damage, and
 * FormatDescription writes that damage into the localized description template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.BowGirl {
    public sealed class TracerShotShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.TracerShot;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("bow.girl.tracer.shot");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AttarianBowgirl;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage goes 10, 12, 13, 14 and then rises by 2 a level up to 26 at level 10, so
            // level 7 gives 20.
            var hash = new Dictionary<int, int> { { 1, 10 }, { 2, 12 }, { 3, 13 }, { 4, 14 }, { 5, 16 }, { 6, 18 }, { 7, 20 }, { 8, 22 }, { 9, 24 }, { 10, 26 } };
            // Any level with no entry, such as 0, 11 or a negative value, returns 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("bow.girl.tracer.shot.description", lng);
            // The template gets one argument, {0}, with the damage for the level; level 2 gives
            // 12.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }

    }
}
