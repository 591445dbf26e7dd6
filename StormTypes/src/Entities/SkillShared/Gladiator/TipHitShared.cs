/*
 * Describes the Gladiator's tip hit skill, which costs 2 AP. It computes damage from the level
 * with a linear formula and writes it into the localized description.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class TipHitShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.TipHit;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.tip.hit");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        /// <summary>
        /// valore di danno in base al liv. abilità
        /// </summary>
        public static int GetDamage(int level) {
            // Damage is 22 plus twice the level: level 1 gives 24 and level 10 gives 42. No range
            // check applies, so level 0 yields 22.
            return 22 + level*2;
        }
       
        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.tip.hit.description", lng);
            // The computed damage fills the template's only placeholder, {0}.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }

    }
}
