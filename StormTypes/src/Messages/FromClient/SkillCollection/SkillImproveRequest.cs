/*
 * Client request to improve one skill; From wraps the given StormSkill and ToString prints it by
 * field name, with no other data sent.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Entities.SkillShared;

namespace StormTypes.Messages.FromClient.SkillCollection
{
    public sealed class SkillImproveRequest : StormClientMessage
    {
        public StormSkill SkillToImprove;

        public static SkillImproveRequest From(StormSkill skill)
        {
            return new SkillImproveRequest() { SkillToImprove = skill };
        }

        public override string ToString()
        {
            return $"{nameof(SkillToImprove)}: {SkillToImprove}";
        }
    }
}
