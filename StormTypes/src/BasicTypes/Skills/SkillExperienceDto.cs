using System;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages.FromServer;
using ImmGate.Base.Extensions;
 
namespace StormTypes.BasicTypes.Skills
{
    /// <summary>
    /// Database skill exp dictionary transfer object structure
    /// </summary>
    public class SkillExperienceDto : StormServerMessage, IView, IMessageMarker
    {
        /// <summary>
        /// Dictionary with skills and exp, see <see cref="StormSkill"/> for more about skill names.
        /// </summary>
        public QuantityDictionary<StormSkill> SkillExperience = new QuantityDictionary<StormSkill>();

        /// <summary>
        /// The message is printed as "Exp: " followed by the pretty-printed skill-to-experience
        /// map.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Exp: {0}", SkillExperience.ToPrettyString());
        }
    }
}
