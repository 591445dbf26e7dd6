/*
 * Describes the Crusher's staggering strike skill, which costs 2 AP. The skill level picks a
 * damage value from a table, and FormatDescription places it into the localized description
 * template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class StaggeringStrikeShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StaggeringStrike;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.staggering.strike");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 2 from 16 to 30 at level 8, then by 4 to 34 and 38, so level 9 gives
            // 34.
            var hash = new Dictionary<int, int> { { 1, 16 }, { 2, 18 }, { 3, 20 }, { 4, 22 }, { 5, 24 }, { 6, 26 }, { 7, 28 }, { 8, 30 }, { 9, 34 }, { 10, 38 } };
            // Unknown levels, including 0 and anything above 10, return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            // The damage is computed first and passed as {0}; at level 5 the text shows 24.
            int damage = GetDamage(d.SkillLevel);
            string s = StringList.GetString("crusher.staggering.strike.description", lng);
            return string.Format(s
                , damage
                );
        }

    }
}
