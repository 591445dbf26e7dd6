using System;
using System.Linq;

using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Developer;
using StormTypes.BasicTypes.Quests;
using StormTypes.BasicTypes.Reward;
using StormTypes.Entities.Achieves;
using StormTypes.Entities.Characters;
using StormTypes.Messages.FromClient.Achieves;
using StormTypes.Messages.FromServer.Achieves;
using StormTypes.Messages.FromServer.Tutorial;

using Xunit;

namespace StormApi.Tests
{
    public class ProgressApiTests
    {
        [Fact]
        public void ClaimedAchievementRisesALevel()
        {
            using (var g = new Game())
            {
                var changed = g.Await<AchieveLevelChangedMessage>(h => g.Achieves.OnAchieveUpdated += h,
                                                                     () => g.Achieves.NotifyImproveAchieve(AchieveImproveRequest.From(StormAchieve.Fighter)));

                Assert.Equal(StormAchieve.Fighter, changed.Type);
                Assert.True(Loopback.Until(() => g.Achieves.Achieves.AchievesList.Single().Level == 1));
            }
        }

        [Fact]
        public void FinishedTrainingGivesExperienceAndRestartsTheTimer()
        {
            using (var g = new Game())
            {
                var skill = g.Player.PlayerInfo.PickedUnits.Single().PickedSkillIds[0];

                var summary = g.Await<TrainingSummaryMessage>(h => g.Training.OnTrainingFinished += h, g.Training.FinishCurrent);

                Assert.Equal(3, summary.SkillExperience.Count);
                Assert.All(summary.SkillExperience, s => Assert.Equal(50, s.ExpDelta));
                Assert.True(Loopback.Until(() => g.Training.Timer.SecondsToFinishResearch > 0));
                Assert.Equal(60, g.Player.GetSkillExperienceInfo(g.Player.PlayerInfo.AllAvailableSkills.First(c => c.Anchor == skill)).CurrentExperience);
            }
        }

        [Fact]
        public void NextTutorialBattleStarts()
        {
            using (var g = new Game())
            {
                g.Await<BattleInfoDto>(h => g.Battle.OnBattleInfo += h, g.Tutorial.StartNextTutorialBattle);

                Assert.Equal(TutorialState.GladiatorBattleReady, g.Tutorial.CurrentState);
                Assert.True(g.Battle.IsInBattle);
                Assert.Equal(StormCharacter.BlackBear, g.Battle.ActiveBattle.FieldState.Player2.PickedUnits.Single().Character);
            }
        }

        [Fact]
        public void CompletedQuestIsFinishedBeforeItsEvent()
        {
            using (var g = new Game())
            {
                var quest = g.Quests.ActiveQuests.QuestList.Single();
                Assert.False(quest.Completed);
                var finishedFirst = false;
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
                g.Debug.NotifyLogEvent(ClientLogEvent.FromException(new InvalidOperationException("boom")));

                Assert.True(Loopback.Until(() => g.Loop.Server.Received.OfType<ClientLogEvent>().Any(e => e.Condition == "boom" && e.ContainErrorEvent())));
            }
        }
    }
}
