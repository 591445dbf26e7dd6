/*
 * A server message listing quest entries. The list starts empty rather than null, so ToString and
 * callers can read Count at once.
 */
using System.Collections.Generic;
using StormTypes.Messages.FromServer;

namespace StormTypes.BasicTypes.Quests
{
    public class ActiveQuestsDto : StormServerMessage
    {
        public List<QuestInfoDto> QuestList { get; set; } = new List<QuestInfoDto>();

        public override string ToString()
        {
            return $"Count: {QuestList.Count}";
        }
    }
}
