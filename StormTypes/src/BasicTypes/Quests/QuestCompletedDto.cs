/*
 * A server message announcing a finished quest with its title, description and anchor quest value.
 * ToString prints only the title and the anchor.
 */
using StormTypes.Entities.DailyQuests;
using StormTypes.Messages.FromServer;

namespace StormTypes.BasicTypes.Quests
{
    public sealed class QuestCompletedDto : StormServerMessage
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public StormDailyQuest Anchor { get; set; }

        public override string ToString()
        {
            return $"{nameof(Title)}: {Title}, {nameof(Anchor)}: {Anchor}";
        }
    }
}
