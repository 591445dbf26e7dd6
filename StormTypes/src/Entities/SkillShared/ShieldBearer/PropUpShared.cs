/*
 * Defines the prop-up skill for TorionShieldBearer at two AP, with a localized name and a
 * description showing a shield value looked up by skill level.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.ShieldBearer
{
    public sealed class PropUpShared : SharedSkillBlock
    {
        public static int GetShieldValue(int level)
        {
            // Levels 1 to 10 give 24 to 55, so level 6 gives 38, and a level outside the table
            // gives 1.
            Dictionary<int, int> levelToShieldValueMap = new Dictionary<int, int>
            {
                { 1, 24},
                { 2, 26},
                { 3, 28},
                { 4, 30},
                { 5, 34},
                { 6, 38},
                { 7, 42},
                { 8, 46},
                { 9, 50},
                { 10, 55},
            };

            return levelToShieldValueMap.ContainsKey(level) ? levelToShieldValueMap[level] : 1;
        }

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.PropUp;
        /// <summary>
        /// The string table is fetched when the instance is built, which happens in
        /// SkillToCharacter's static constructor.
        /// </summary>
        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("shield.bearer.prop.up");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            // The shield value fills placeholder {0}.
            return string.Format(
                StringList.GetString("shield.bearer.prop.up.description", lng),
                GetShieldValue(d.SkillLevel));
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionShieldBearer;
    }
}
