/*
 * Describes the Gladiator's taunt skill, which costs 2 AP. A level table gives its bonus life, and
 * FormatDescription writes it, together with a line break, into the localized template.
 */
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System;
using System.Collections.Generic;
using System.Text;

namespace StormTypes.Entities.SkillShared.Gladiator {
    public sealed class TauntShared : SharedSkillBlock {

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.Taunt;
        protected override LanguageToStringTable ShortName { get; } = StringList.GetStringTable("gladiator.taunt");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.IshmarGladiator;

        /// <summary> turni di effetto provocate </summary>
        public const int ProvocateTurns = 1;

        /// <summary>
        /// valore di vita bonus in base al liv. abilità
        /// </summary>
        public static int GetBonusLifeFrom(int skillLevel) {
            // Bonus life rises by 2 from 18 to 30 at level 7, then by 4 to 42 at level 10, so
            // level 8 gives 34.
            var hash = new Dictionary<int, int> { { 1, 18 }, { 2, 20 }, { 3, 22 }, { 4, 24 }, { 5, 26 }, { 6, 28 }, { 7, 30 }, { 8, 34 }, { 9, 38 }, { 10, 42 } };
            // A level with no entry returns 1.
            return hash.ContainsKey(skillLevel) ? hash[skillLevel] : 1 ;
        }

        public override string FormatDescription(DataForSkillDescription d, StormSystemLanguage lng) {
            // The life value fills {0}, and {1} gets the platform line break so the template can
            // continue on a new line.
            int life = GetBonusLifeFrom(d.SkillLevel);
            string s = StringList.GetString("gladiator.taunt.description", lng);
            return string.Format(s
                , life
                , Environment.NewLine
                );
        }

    }
}
