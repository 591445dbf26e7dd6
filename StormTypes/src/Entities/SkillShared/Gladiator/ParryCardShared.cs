/*
 * Describes the Gladiator's parry skill, which costs 2 AP. Constants give the parry and riposte
 * durations, and a level table gives the counter damage. FormatDescription writes all three into
 * the localized template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class ParryCardShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.ParryCard;
        /// <summary>
        /// The short name key and the description key in FormatDescription are different strings
        /// and must each exist in the string list.
        /// </summary>
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.parry");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        /// <summary> turni di effetto parry </summary>
        public const int ParryEffectTurns = 1;
        /// <summary> turni di effetto riposte </summary>
        public const int RiposteEffectTurns = 1;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetCounterDamage(int skillLevel) {
            // Counter damage rises by 1 from 10 to 14 at level 5, then by 2 to 24 at level 10.
            var hash = new Dictionary<int, int> { { 1, 10 }, { 2, 11 }, { 3, 12 }, { 4, 13 }, { 5, 14 }, { 6, 16 }, { 7, 18 }, { 8, 20 }, { 9, 22 }, { 10, 24 } };
            // Levels outside 1 to 10 return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.parry.card.description", lng);
            // The placeholders are {0} parry turns, {1} counter damage and {2} riposte turns; at
            // level 6 that gives 1, 16 and 1.
            return string.Format(s
                , ParryEffectTurns
                , GetCounterDamage(d.SkillLevel)
                , RiposteEffectTurns
                );
        }

    }
}
