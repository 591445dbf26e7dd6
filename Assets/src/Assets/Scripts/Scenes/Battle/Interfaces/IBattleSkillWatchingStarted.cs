/*
 * A callback that receives the BattleSkill whose preview has started.
 */
using Scenes.Battle.Skills;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    public interface IBattleSkillWatchingStarted
    {
        void OnStartSkillPreview(BattleSkill skill);
    }
}
