/*
 * Tests of the quests and debug blocks: a pushed quest completion marks the quest finished before
 * its event fires, and a client log sent through the debug block reaches the server.
 */
using System;
using System.Linq;

using StormTypes.BasicTypes.Developer;
using StormTypes.BasicTypes.Quests;

using Xunit;

namespace StormApi.Tests
{
    public class ProgressApiTests
    {
        [Fact]
        public void CompletedQuestIsFinishedBeforeItsEvent()
        {
            using (var g = new Game())
            {
                var quest = g.Quests.ActiveQuests.QuestList.Single();
                Assert.False(quest.Completed);
                var finishedFirst = false;
                // Subscribed before Await's handler, it reads Completed at the moment the event
                // fires, so it records whether the quest was already finished by then.
                g.Quests.OnQuestCompleted += (s, e) => finishedFirst = quest.Completed;

                g.Await<QuestCompletedDto>(h => g.Quests.OnQuestCompleted += h, () => g.Session.Send(new QuestCompletedDto { Anchor = quest.Anchor }));

                Assert.True(finishedFirst);
            }
        }

        [Fact]
        public void ClientLogReachesTheServer()
        {
            using (var g = new Game())
            {
                // The exception's message is expected to arrive as the event's Condition on the
                // server, marked as an error event.
                g.Debug.NotifyLogEvent(ClientLogEvent.FromException(new InvalidOperationException("boom")));

                Assert.True(Loopback.Until(() => g.Loop.Server.Received.OfType<ClientLogEvent>().Any(e => e.Condition == "boom" && e.ContainErrorEvent())));
            }
        }
    }
}
