/*
 * Describes the arbalester's snap shot: AP cost 3, owner, name, a damage table and a description
 * that also reports an AP value of 1.
 */
using System.Collections.Generic;
using StormTypes.Entities.Characters;

namespace StormTypes.Entities.SkillShared.Arbalester
{
    public sealed class SnapShotShared : SharedSkillBlock
    {
        public const int ApPoints = 1;
        
        public override int ApCost { get; protected set; } = 3;
        public override StormSkill Anchor { get; protected set; } = StormSkill.SnapShot;
        protected override BasicTypes.Strings.LanguageToStringTable ShortName { get; } = 
            StringList.GetStringTable("arbalester.snap.shot");
        public override StormCharacter Owner { get; protected set; } = StormCharacter.TorionArbalester;

        /// <summary>
        /// Same values as ShotInTheKneeShared.GetDamage, 26 at level 1 up to 60 at level 10, and 1
        /// for any other level.
        /// </summary>
        public static int GetDamage(int level)
        {
            var t = new Dictionary<int, int>
            {
                {1, 26}, 
                {2, 28},
                {3, 30}, 
                {4, 34},
                {5, 38}, 
                {6, 42}, 
                {7, 46}, 
                {8, 50}, 
                {9, 55}, 
                {10, 60}, 
            };
            return t.ContainsKey(level) ? t[level] : 1;
        }
        
        public override string FormatDescription(DataForSkillDescription d, BasicTypes.Misc.StormSystemLanguage lng)
        {
            // {1} is the platform line break, letting the template split its text over two lines;
            // {0} is the damage and {2} ApPoints.
            return string.Format(StringList.GetString("arbalester.snap.shot.description", lng), 
                GetDamage(d.SkillLevel), System.Environment.NewLine, ApPoints);
        }
    }
}
