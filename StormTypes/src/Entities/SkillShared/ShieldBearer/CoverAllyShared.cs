/*
 * Defines the cover-ally skill for TorionShieldBearer at one AP, with a localized name and a
 * description whose ally bonus damage grows with skill level. FormatDescription fills the
 * localized pattern from ShelterTurns and from the table in GetAllyBonusDamage.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;
using System;
using System.Collections.Generic;

namespace StormTypes.Entities.SkillShared.ShieldBearer
{
    public sealed class CoverAllyShared : SharedSkillBlock
    {
        public const int ShelterTurns = 1;
        public const int BonusDamageTurns = 1;

        public static int GetAllyBonusDamage(int skillLevel)
        {
            // The table is rebuilt on every call. Levels 1 to 10 map to 10 through 26, so level 5
            // gives 16, and any other level, including 0, gives 1.
            Dictionary<int, int> levelToDamageIncMap = new Dictionary<int, int>
            {
                { 1, 10},
                { 2, 12},
                { 3, 13},
                { 4, 14},
                { 5, 16},
                { 6, 18},
                { 7, 20},
                { 8, 22},
                { 9, 24},
                { 10, 26},
            };
            return levelToDamageIncMap.ContainsKey(skillLevel) ? levelToDamageIncMap[skillLevel] : 1;
        }

        public override int ApCost { get; protected set; } = 1;
        public override StormSkill Anchor { get; protected set; } = StormSkill.CoverAlly;
        protected override LanguageToStringTable ShortName { get; } =
              StringList.GetStringTable("shield.bearer.cover.ally");

        public override string FormatDescription(
                DataForSkillDescription d, StormSystemLanguage lng)
        {
            string pattern =
                StringList.GetString("shield.bearer.cover.ally.description",
                    lng);

            // The pattern's {0} receives ShelterTurns and {1} receives the bonus damage.
            return String.Format(pattern, ShelterTurns, GetAllyBonusDamage(d.SkillLevel));
        }

        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionShieldBearer;
    }
}
