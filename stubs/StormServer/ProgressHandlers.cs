// Stands in for the game server: achievements, training and the tutorial.
using System.Linq;

using StormTypes.BasicTypes.Reward;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Scenes;
using StormTypes.Messages.FromClient.Achieves;
using StormTypes.Messages.FromClient.Training;
using StormTypes.Messages.FromClient.Tutorial;
using StormTypes.Messages.FromServer.Achieves;
using StormTypes.Messages.FromServer.Tutorial;
using StormTypes.SharedFormulas.Training;

namespace StormServer
{
    public static class ProgressHandlers
    {
        public static void Register(GameServer server)
        {
            server.On<AchieveImproveRequest>(OnClaimAchieve);
            server.On<TryFinishTraining>(OnFinishTraining);
            server.On<ProcessNextTutorialBattle>(OnNextTutorialBattle);
        }

        private static void OnClaimAchieve(ServerSession s, AchieveImproveRequest m)
        {
            var achieve = s.Player.Achieves.AchievesList.FirstOrDefault(a => a.Type == m.Achieve);
            if (achieve == null)
            {
                PlayerHandlers.Fail(s);
                return;
            }
            achieve.Level++;
            s.Send(s.Player.Achieves);
            s.Send(AchieveLevelChangedMessage.From(m.Achieve));
        }

        /// <summary>
        /// A running training is finished for its price in mushrooms; the picked units' first
        /// skills then gain the city's experience, and the next training starts.
        /// </summary>
        private static void OnFinishTraining(ServerSession s, TryFinishTraining m)
        {
            var player = s.Player;
            if (!player.TryPay(0, player.Training.ImmediateResearchPrice))
            {
                PlayerHandlers.Fail(s);
                return;
            }
            var summary = new TrainingSummaryMessage();
            var gain = SkillTrainingFormulas.GetExperienceFromCity(player.Map.CurrentCity);
            foreach (var skill in player.Profile.PickedUnits.SelectMany(u => u.PickedSkillIds).Take(SkillTrainingFormulas.MaxSkillsToTrainPerSingleTraining))
            {
                player.SkillExperience.SkillExperience.Increase(skill, gain);
                summary.SkillExperience.Add(new ScrollRewardDto { Skill = skill, ExpDelta = gain, ExpTotal = player.SkillExperience.SkillExperience[skill] });
            }
            player.Training.SecondsToFinishResearch = (int)SkillTrainingFormulas.MinTrainingTime.TotalSeconds;
            s.Send(summary);
            s.Send(player.Training);
            s.Send(player.Resources);
        }

        /// <summary>
        /// The tutorial moves on to its next state and its battle starts against a bot, for the
        /// current city's first closed point.
        /// </summary>
        private static void OnNextTutorialBattle(ServerSession s, ProcessNextTutorialBattle m)
        {
            var tutorial = s.Player.Tutorial;
            var opponent = tutorial.TutorialState == TutorialState.BearBattleReady ? StormCharacter.BlackBear
                         : tutorial.TutorialState == TutorialState.GladiatorBattleReady ? StormCharacter.IshmarGladiator : StormCharacter.AxeRogue;
            // A tutorial battle is played in its tutorial's scene, any later one in "Battle".
            var scene = tutorial.TutorialState == TutorialState.BearBattleReady ? TutorialScene.TutorialBear
                      : tutorial.TutorialState == TutorialState.GladiatorBattleReady ? TutorialScene.TutorialIronclad
                      : tutorial.TutorialState == TutorialState.RobbersBattleReady ? TutorialScene.TutorialRobbers : TutorialScene.Invalid;
            if (tutorial.TutorialState < TutorialState.FullyCompleted)
            {
                tutorial.TutorialState++;
            }
            var point = WorldMapHandlers.StartBattleForPoint(s);
            s.Send(tutorial);
            BattleHandlers.Start(s, null, opponent, point, scene == TutorialScene.Invalid ? "Battle" : scene.ToString());
        }
    }
}
