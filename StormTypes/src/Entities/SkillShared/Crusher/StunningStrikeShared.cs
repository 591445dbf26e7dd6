/*
 * Describes the Crusher's stunning strike skill, which costs 3 AP. The damage comes from a level
 * table, and constants set the stun length and how many skills are replaced. FormatDescription
 * writes those values, plus a line break, into the localized template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class StunningStrikeShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StunningStrike;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.stunning.strike");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary>
        /// Turni di stun
        /// </summary>
        public const int StunTurnsCount = 1;

        /// <summary>
        /// Conta di quante skill randomicizzare
        /// </summary>
        public const int SkillReplaceCount = 2;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 2 from 22 to 30 at level 5, then by 4 to 50 at level 10, so level 7
            // gives 38.
            var hash = new Dictionary<int, int> { { 1, 22 }, { 2, 24 }, { 3, 26 }, { 4, 28 }, { 5, 30 }, { 6, 34 }, { 7, 38 }, { 8, 42 }, { 9, 46 }, { 10, 50 } };
            // A level with no entry returns 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            int damage = GetDamage(d.SkillLevel);
            string s = StringList.GetString("crusher.stunning.strikeshared.description", lng);
            // The placeholders are {0} damage, {1} stun turns, {2} Environment.NewLine and {3}
            // replace count. The line break comes from the platform, so the template can split its
            // text over two lines without holding a newline itself.
            return string.Format(s
                , damage
                , StunTurnsCount
                , Environment.NewLine
                , SkillReplaceCount
                );
        }

    }
}
