/*
 * A server message listing achievements, each with its type, current level data, progress and
 * level. The display name and description are looked up through the shared achievement cache on
 * every read.
 */
using System;
using StormTypes.Messages.FromServer;
using System.Collections.Generic;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Strings;

namespace StormTypes.Entities.Achieves
{    
    public class AchievesDto : StormServerMessage, IView, IMessageMarker
    {
        public List<AchieveDto> AchievesList = new List<AchieveDto>();
    }

    public class AchieveDto
    {
        public StormAchieve Type;
        public AchieveLevel AchieveLevelLevel;
        public int Process;
        public int Level;

        public string ShortName
        {
            get { return AchieveToSharedAchieveBlock.ToLocalazeName(Type); }
        }

        public string Description
        {
            // Passes the current level's RequirementValue as the format value, so
            // AchieveLevelLevel must be set or this throws.
            get { return AchieveToSharedAchieveBlock.ToLocalazeDescription(Type, AchieveLevelLevel.RequirementValue); }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}", nameof(Type), Type, nameof(ShortName), ShortName);
        }
    }
}
