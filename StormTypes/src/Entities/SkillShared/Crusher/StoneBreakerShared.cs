/*
 * Describes the Crusher's stone breaker skill, which costs 2 AP. A level table gives its damage,
 * and two constants set the haste and damage buff durations. FormatDescription writes all three
 * into the localized template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class StoneBreakerShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StoneBreaker;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.stone.breaker");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary> turni effetto haste </summary>
        public const int HasteBuffTurns = 2;
        /// <summary> turni effetto buff danno </summary>
        public const int DamageBuffTurns = 2;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 1 a level from 6 to 14, then is 16 at level 10.
            var hash = new Dictionary<int, int> { { 1, 6 }, { 2, 7 }, { 3, 8 }, { 4, 9 }, { 5, 10 }, { 6, 11 }, { 7, 12 }, { 8, 13 }, { 9, 14 }, { 10, 16 } };
            // Levels outside 1 to 10 give 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("crusher.stone.breaker.description", lng);
            // The template receives {0} damage, {1} haste turns and {2} damage buff turns; at
            // level 3 that is 8, 2 and 2. Because both turn counts are 2, swapping their order
            // here would leave the text unchanged but still mislabel them.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                , HasteBuffTurns
                , DamageBuffTurns
                );
        }

    }
}
