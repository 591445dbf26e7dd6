/*
 * A callback that receives the BattleSkill whose preview has stopped.
 */
using Scenes.Battle.Skills;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    public interface IBattleSkillWatchingEnd
    {
        void OnStopSkillPreview(BattleSkill skill);
    }
}
