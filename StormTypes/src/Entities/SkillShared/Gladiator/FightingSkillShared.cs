/*
 * Describes the Gladiator's fighting skill, which costs 2 AP. A level table gives its attack buff
 * value, and constants hold the buff durations. FormatDescription writes the speed buff turns and
 * the attack buff value into the localized template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class FightingSkillShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.FightingSkill;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.fighting.skill");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        public const int TurnsToAttackBuff = 1;
        public const int TurnsToSpeedBuff = 2;

        /// <summary>
        /// valore di buff aggiuntivo in base al liv. abilità
        /// </summary>
        public static int GetAttackBuffValue(int skillLevel) {
            // The attack buff goes 10, 12, 13, 14 and then rises by 2 up to 26 at level 10, so
            // level 5 gives 16.
            var hash = new Dictionary<int, int> { { 1, 10 }, { 2, 12 }, { 3, 13 }, { 4, 14 }, { 5, 16 }, { 6, 18 }, { 7, 20 }, { 8, 22 }, { 9, 24 }, { 10, 26 } };
            // Levels with no entry return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.fighting.skill.description", lng);
            // Speed turns come first as {0} and the attack value second as {1}; at level 2 the
            // template gets 2 and 12.
            return string.Format(s
                , TurnsToSpeedBuff
                , GetAttackBuffValue(d.SkillLevel)
                );
        }
    }
}
