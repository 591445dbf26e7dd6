/*
 * Client request pairing two skills, ReplaceFrom and ReplaceTo, which From sets in that argument
 * order and ToString prints by field name.
 */
using StormTypes.Messages.FromClient;
using StormTypes.Entities.SkillShared;

namespace StormTypes.Messages.FromClient.SkillCollection
{
    public sealed class SkillReplaceRequest : StormClientMessage
    {
        public StormSkill ReplaceFrom;
        public StormSkill ReplaceTo;

        public override string ToString()
        {
            return $"{nameof(ReplaceFrom)}: {ReplaceFrom}, {nameof(ReplaceTo)}: {ReplaceTo}";
        }

        public static SkillReplaceRequest From(StormSkill replaceFrom, StormSkill replaceTo)
        {
            return new SkillReplaceRequest() { ReplaceFrom = replaceFrom, ReplaceTo = replaceTo };
        }
    }
}
