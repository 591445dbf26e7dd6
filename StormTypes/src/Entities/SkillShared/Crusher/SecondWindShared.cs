/*
 * Describes the Crusher's second wind skill, which costs 3 AP. Two level tables give its bonus
 * damage and bonus life. FormatDescription looks up both values for the given level and writes
 * them into the localized template, life first and damage second.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class SecondWindShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.SecondWind;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.second.wind");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary> turni effetto attack bonus </summary>
        public const int TurnsToAttackBuff = 1;

        /// <summary>
        /// valore di danno bonus in base al liv. abilità
        /// </summary>
        public static int GetBonusDamage(int skillLevel) {
            // Bonus damage rises by 1 a level from 6 to 14, then jumps to 16 at level 10.
            var hash = new Dictionary<int, int> { { 1, 6 }, { 2, 7 }, { 3, 8 }, { 4, 9 }, { 5, 10 }, { 6, 11 }, { 7, 12 }, { 8, 13 }, { 9, 14 }, { 10, 16 } };
            // Levels outside 1 to 10 return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        /// <summary>
        /// valore di vita bonus in base al liv. abilità
        /// </summary>
        public static int GetBonusLife(int skillLevel) {
            // Bonus life rises 26, 28, 30, then by 4 up to 50, then by 5 to 55 and 60; level 4
            // gives 34.
            var hash = new Dictionary<int, int> { { 1, 26 }, { 2, 28 }, { 3, 30 }, { 4, 34 }, { 5, 38 }, { 6, 42 }, { 7, 46 }, { 8, 50 }, { 9, 55 }, { 10, 60 } };
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            int damageBonus = GetBonusDamage(d.SkillLevel);
            int lifeBonus = GetBonusLife(d.SkillLevel);
            string s = StringList.GetString("crusher.second.wind.description", lng);
            // The order here is {0} life then {1} damage, the reverse of the order the locals are
            // computed in, so at level 4 the template reads 34 and 9.
            return string.Format(s
                , lifeBonus
                , damageBonus
                );
        }

    }
}
