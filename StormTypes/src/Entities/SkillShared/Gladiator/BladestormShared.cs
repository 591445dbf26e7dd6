/*
 * Describes the Gladiator's bladestorm skill, which costs 2 AP. A level table gives its damage,
 * and FormatDescription writes that number into the localized description.
 */
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class BladestormShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Bladestorm;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.bladestorm");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        public const int BonusDamage = 30;

        /// <summary>
        /// valore di danno aggiuntivo in base al liv. abilità
        /// </summary>
        public static int GetDamage(int skillLevel) {
            // Damage rises by 2 from 16 to 30 at level 8, then by 4 to 34 and 38.
            var hash = new Dictionary<int,int > { { 1, 16 }, { 2, 18 }, { 3, 20 }, { 4, 22 }, { 5, 24 }, { 6, 26 }, { 7, 28 }, { 8, 30 }, { 9, 34 }, { 10, 38 } };
            // Levels outside 1 to 10 return 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }
       
        /// <summary>
        /// The language type is written with its namespace because this file has no using for
        /// BasicTypes.Misc. The level's damage fills {0}; level 2 gives 18.
        /// </summary>
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng) {
            string s = StringList.GetString("gladiator.bladestorm.description", lng);
            return string.Format(s
                , GetDamage(d.SkillLevel)
                );
        }

    }
}
