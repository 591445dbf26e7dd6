using System.Linq;
using ZenleNia.Base.Collections;
using ZenleNia.Base.Events;
using ZenleNia.Base.Reflection;
using StormTypes;
using StormTypes.BasicTypes.Quests;
using StormTypes.Entities;
using StormTypes.Entities.DailyQuests;
using StormTypes.Messages;
using StormTypes.Messages.FromClient.Quests;

namespace StormApi.EventProcessing
{
    public class QuestsApiBlock : BaseApiBlock
    {
        public event ZenleNiaEventHandler<QuestCompletedDto> OnQuestCompleted;
        public event ZenleNiaEventHandler<ActiveQuestsDto> OnQuestsUpdated;

        public ActiveQuestsDto ActiveQuests { get; private set; } = new ActiveQuestsDto();

        public QuestsApiBlock(IPmbMessageEmitter messageEmitter, IStormMessageSender client) : base(messageEmitter, client)
        {
            RegisterType<QuestCompletedDto>(x =>
            {
                // The quest is finished before the event fires, so handlers already see it as
                // finished in ActiveQuests.
                CompleteActiveQuest(x);
                OnQuestCompleted?.Invoke(this, x);
            });
            RegisterType<ActiveQuestsDto>(x =>
            {
                // The whole object is replaced, so references kept to the previous ActiveQuests go
                // stale.
                ActiveQuests = x;
                OnQuestsUpdated?.Invoke(this, x);
            });
        }

        private void CompleteActiveQuest(QuestCompletedDto msg)
        {
            // An undefined anchor finishes nothing. Otherwise every quest with that anchor is
            // finished, not just the first.
            if (msg.Anchor == StormDailyQuest.Undefined) return;
            ActiveQuests.QuestList
                .Where(t => t.Anchor == msg.Anchor)
                .ToList()
                .ForEach(t => t.Finish());
        }
    }
}
