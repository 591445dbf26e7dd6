/*
 * Describes the Crusher's slam skill, which costs 3 AP. Its damage is read from a level table and
 * written into the localized description.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Crusher {
    public sealed class SlamShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Slam;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("crusher.slam");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionCrusher;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Slam damage rises by 4 up to 50 at level 6, then by 5, 5, 6 and 8, so level 7 gives
            // 55 and level 10 gives 74.
            var hash = new Dictionary<int, int> { { 1, 30 }, { 2, 34 }, { 3, 38 }, { 4, 42 }, { 5, 46 }, { 6, 50 }, { 7, 55 }, { 8, 60 }, { 9, 66 }, { 10, 74 } };
            // Levels with no entry return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            // The damage for the level fills the template's single placeholder {0}; level 1 gives
            // 30.
            int damage = GetDamage(d.SkillLevel);
            string s = StringList.GetString("crusher.slam.description", lng);
            return string.Format(s
                , damage
                );
        }

    }
}
