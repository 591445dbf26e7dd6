/*
 * Keeps a local copy of the player's active quests in step with server messages. An
 * ActiveQuestsDto replaces the whole quest set. A QuestCompletedDto first marks the matching
 * quests in the current set as finished, and only then raises OnQuestCompleted.
 */
using System.Linq;
using ImmGate.Base.Events;
using ImmGate.Base.Reflection;
using StormTypes;
using StormTypes.BasicTypes.Quests;
using StormTypes.Entities;
using StormTypes.Entities.DailyQuests;
using StormTypes.Messages;

namespace StormApi.EventProcessing
{
    public class QuestsApiBlock : BaseApiBlock
    {
        public event ImmGateEventHandler<QuestCompletedDto> OnQuestCompleted;
        public event ImmGateEventHandler<ActiveQuestsDto> OnQuestsUpdated;

        /// <summary>
        /// Replaced by reference, not merged, on each ActiveQuestsDto, so code still holding the
        /// old instance keeps stale data.
        /// </summary>
        public ActiveQuestsDto ActiveQuests { get; private set; } = new ActiveQuestsDto();

        public QuestsApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<QuestCompletedDto>(x =>
            {
                // Completion is applied before the event fires, so handlers already see the quest
                // as finished.
                CompleteActiveQuest(x);
                OnQuestCompleted?.Invoke(this, x);
            });
            RegisterType<ActiveQuestsDto>(x =>
            {
                ActiveQuests = x;
                OnQuestsUpdated?.Invoke(this, x);
            });
        }

        private void CompleteActiveQuest(QuestCompletedDto msg)
        {
            // An Invalid anchor finishes nothing. Otherwise every quest with that anchor is
            // finished, not just the first.
            if (msg.Anchor == StormDailyQuest.Invalid) return;
            // ToList materialises the matches so that List.ForEach can call Finish on each of
            // them.
            ActiveQuests.QuestList
                .Where(t => t.Anchor == msg.Anchor)
                .ToList()
                .ForEach(t => t.Finish());
        }
    }
}
