/*
 * Shared definition of an achievement: its type, name and description text keys, and its list of
 * levels.
 */
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes;

namespace StormTypes.Entities.Achieves
{
    public class SharedAchieveBlock
    {
        public StormAchieve Type;
        public string ShortName;
        public string Description;
        public List<AchieveLevel> Levels;

        public AchieveLevel GetLevel(int level)
        {
            // Levels above 5 are read as 5. First throws if no entry in Levels has the requested
            // level.
            if (level > 5)
            {
                level = 5;
            }

            return Levels.First(a => a.Level == level);
        }
    }
}
