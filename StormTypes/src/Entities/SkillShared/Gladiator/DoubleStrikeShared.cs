/*
 * Describes the Gladiator's double strike skill, which costs 3 AP. A level table gives its damage,
 * and FormatDescription places that value into the localized description template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class DoubleStrikeShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.DoubleStrike;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.double.strike");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 1 a level from 6 to 14, then is 16 at level 10, so level 5 gives 10.
            var hash = new Dictionary<int, int> { { 1, 6 }, { 2, 7 }, { 3, 8 }, { 4, 9 }, { 5, 10 }, { 6, 11 }, { 7, 12 }, { 8, 13 }, { 9, 14 }, { 10, 16 } };
            // Levels outside 1 to 10 give 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }
       
        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.double.strike.description", lng);
            // Only {0} is filled, with the damage for the level.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }
    }
}
