/*
 * Opens the TrainingSummaryWindow prefab as a SkillRewardWindow and fills it from the message's
 * skill experience, passing false as SetupFrom's second argument.
 */
using Assets.Scripts.Scenes.Shared.Windows.WorldMap;
using StormTypes.BasicTypes.Reward;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class TrainingSummaryWindow : BasicWindow
    {
        public static SkillRewardWindow Create(TrainingSummaryMessage dto)
        {
            SkillRewardWindow instance = CreateWindow<SkillRewardWindow>(PrefabName.TrainingSummaryWindow);
            instance.SetupFrom(dto.SkillExperience, false);
            return instance;
        }
    }
}
