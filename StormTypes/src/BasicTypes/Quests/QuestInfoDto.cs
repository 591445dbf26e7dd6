/*
 * Describes one quest for display: its title, description, anchor quest value and a progress
 * counter. Finish jumps the progress to its maximum.
 */
using StormTypes.Entities.DailyQuests;

namespace StormTypes.BasicTypes.Quests
{
    public class QuestInfoDto
    {
        public QuestProgress Progress = new QuestProgress();
        /// <summary>
        /// True only when Current equals Max exactly. Unlike QuestProgress.IsDone, a Current above
        /// Max reads as false here.
        /// </summary>
        public bool Completed => Progress.Current == Progress.Max;

        public StormDailyQuest Anchor { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return $"{nameof(Title)}: {Title}, {nameof(Completed)}: {Completed}";
        }

        public void Finish()
        {
            Progress.Current = Progress.Max;
        }
    }
}
