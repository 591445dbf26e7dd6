/*
 * Carries the skill level that each description formatter reads when filling its text.
 */
namespace StormTypes.Entities.SkillShared
{
    public sealed class DataForSkillDescription
    {
        public int SkillLevel;

        public static DataForSkillDescription FromLevel(int level) => new DataForSkillDescription { SkillLevel = level };
    }
}
