/*
 * Describes the Crusher's clout skill, which costs 3 AP. The skill level selects a damage value
 * from a table, and FormatDescription inserts it into the localized description.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class CloutShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Clout;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.clout");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 2 a level from 14 to 30, then by 4 to reach 34 at level 10.
            var hash = new Dictionary<int, int> { { 1, 14 }, { 2, 16 }, { 3, 18 }, { 4, 20 }, { 5, 22 }, { 6, 24 }, { 7, 26 }, { 8, 28 }, { 9, 30 }, { 10, 34 } };
            // Levels outside 1 to 10 fall back to 1 instead of throwing.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            // The damage is looked up before the template is fetched and is then passed as {0}; at
            // level 6 it is 24.
            int damage = GetDamage(d.SkillLevel);
            string s = StringList.GetString("crusher.clout.description", lng);
            return string.Format(s
                , damage
                );
        }

    }
}
