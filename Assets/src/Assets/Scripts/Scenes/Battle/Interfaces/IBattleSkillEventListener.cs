/*
 * Receives the BattleSkill when dragging it starts, and the skill again when dragging stops.
 */
using Scenes.Battle.Skills;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    public interface IBattleSkillEventListener
    {
        void OnStartSkillDragging(BattleSkill skill);
        void OnStopSkillDragging(BattleSkill skill);
    }
}
