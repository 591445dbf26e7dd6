/*
 * Defines the throwing-dart skill for AzgarSlinger at two AP, with a localized name and a
 * description holding one damage figure.
 */
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.BasicTypes.Misc;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Slinger
{
    public sealed class ThrowingDartShared : SharedSkillBlock
    {
        public static int GetDartDamage(int level)
        {
            // There is no table and no bounds check: level 1 gives 20, level 10 gives 38 and level
            // 0 gives 18.
            return 18 + (level * 2);
        }

        public override int ApCost { get; protected set; } = 2;
        public override StormSkill Anchor { get; protected set; } = StormSkill.ThrowingDart;
        protected override LanguageToStringTable ShortName { get; } =
           StringList.GetStringTable("slinger.throwing.dart");
        public override string FormatDescription(
            DataForSkillDescription d, StormSystemLanguage lng)
        {
            string pattern =
                 StringList.GetString("slinger.slinger.deal.description",
                    lng);

            // Only {0} is filled, with the dart damage.
            return string.Format(pattern, GetDartDamage(d.SkillLevel));
        }
        public override StormCharacter Owner { get; protected set; } = StormCharacter.AzgarSlinger;
    }
}
