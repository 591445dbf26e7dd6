/*
 * Holds a unit's live battle state: skills, hand, effects, interactable targets, current state and
 * the health, damage, armor and remaining turns, all set directly rather than derived from items.
 */
using System.Collections.Generic;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Messages.FromClient.Battle;

namespace StormTypes.Entities.Units
{
    public class StormUnitInBattleDto : StormUnitBaseDto
    {
        public List<StormBattleCardDto> Skills { get; set; } = new List<StormBattleCardDto>();

        public List<BattleEntityId> Interractables { get; set; } = new List<BattleEntityId>();
        public List<StormBattleCardDto> CardsInHands { get; set; } = new List<StormBattleCardDto>();

        public StormUnitStates CurrentState { get; set; }

        public List<BattleEffectDto> EffectsOn { get; set; } = new List<BattleEffectDto>();

        public BattleEntityId BattleId { get; set; }

        /// <summary>
        /// A unit may act only when not stunned, with at least one turn and one interactable left,
        /// and alive; e.g. TurnsLeft 1 with an empty Interractables list gives false.
        /// </summary>
        public bool AbleToMove() { return CurrentState != StormUnitStates.Stunned && TurnsLeft > 0 && Interractables.Count > 0 && !IsDead(); }


        public bool IsHidden() { return CurrentState == StormUnitStates.Hidden; }

        public int TotalHealth { get; set; }

        public int CurrentHp { get; set; }

        /// <summary>
        /// Any CurrentHp of zero or below counts as dead.
        /// </summary>
        public bool IsDead() { return CurrentHp < 1; }

        public int CurrentDamage { get; set; }

        public int CurrentArmor { get; set; }

        public int TurnsLeft { get; set; }

        public override string ToString()
        {
            return $"{Character}: CurrentHp:{CurrentHp}";
        }
    }
}
