/*
 * Describes the Gladiator's blind attacks skill, which costs 1 AP. It computes damage with a
 * formula instead of a table and writes it into the localized description.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class BlindAttacksShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 1;
        public override StormSkill Anchor { get; protected set; } = StormSkill.BlindAttacks;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.blind.attacks");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        public static int GetDamage(int level) {
            // Damage is 7 plus the level, so level 3 gives 10. There is no range check or
            // fallback, so level 0 gives 7 and negative levels give less.
            return 7 + level;
        }
       
        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.blind.attacks.description", lng);
            // The computed damage is the only argument and fills {0}.
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }

    }
}
