/*
 * Defines the stopping-throw skill for AzgarSlinger at two AP, whose description shows damage and
 * a debuff value computed by formula instead of looked up in a table.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class StoppingThrowShared : SharedSkillBlock
    {
        public const int DebuffTurns = 1;

        /// <summary>
        /// The formula is linear with no bounds check: level 3 gives 20, level 10 gives 34, and
        /// level 0 still gives 14.
        /// </summary>
        public static int GetThrowDamage(int level)
        {
            return (2 * level) + 14;
        }

        /// <summary>
        /// Level 3 gives 6, and unlike the table-based skills, out-of-range levels are not mapped
        /// to 1.
        /// </summary>
        public static int GetDebuffValue(int level)
        {
            return (3 + level);
        }

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.StoppingThrow;
        protected override LanguageToStringTable ShortName { get; } =
            StringList.GetStringTable("slinger.stopping.throw");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            return string.Format(
                StringList.GetString("slinger.stopping.throw.description", lng),
                GetThrowDamage(d.SkillLevel),
                GetDebuffValue(d.SkillLevel),
                DebuffTurns);
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
