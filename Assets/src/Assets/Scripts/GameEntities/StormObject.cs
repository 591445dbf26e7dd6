/*
 * Scene lookups built on Unity's FindObjectsOfType, which returns only active objects. Every call
 * scans the scene again, and the Find methods return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Battle.UnitsUi;
using Scenes.Battle.Skills;
using StormTypes.Entities.Characters;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// An object of the game's model shown on the scene: a unit or a card.
    /// </summary>
    public abstract class StormObject : MonoBehaviour
    {
    }

    /// <summary>
    /// Finds the scene's units, unit layers and cards.
    /// </summary>
    public static class StormObjectLocator
    {
        public static List<GameUnit> EnumerateSceneUnits()
        {
            return Object.FindObjectsOfType<GameUnit>().ToList();
        }

        public static GameUnit FindGameUnitOnScene(BattleEntityId id)
        {
            return EnumerateSceneUnits().FirstOrDefault(t => t.Matches(id));
        }

        public static GameUnit FindGameUnitOnScene(StormCharacter character)
        {
            // Matches the first unit whose Character equals the given one, using whichever model
            // last set it.
            return EnumerateSceneUnits().FirstOrDefault(t => t.Character == character);
        }

        public static UnitUiLayer FindUnitUiLayertOnScene(BattleEntityId id)
        {
            return Object.FindObjectsOfType<UnitUiLayer>().FirstOrDefault(t => t.BattleIdMatches(id));
        }

        public static List<BattleSkillBase> EnumerateSceneSkills()
        {
            return Object.FindObjectsOfType<BattleSkillBase>().ToList();
        }

        public static BattleSkillBase FindSceneSkill(BattleEntityId id)
        {
            return EnumerateSceneSkills().FirstOrDefault(t => t.DomainModel.BattleId == id);
        }

        public static void DestroyStormObjects()
        {
            foreach (var stormObject in Object.FindObjectsOfType<StormObject>())
            {
                // Each StormObject's whole GameObject goes, including every GameUnit. Unity defers
                // Destroy to the end of the frame, so these objects still turn up in searches made
                // later in the same frame.
                Object.Destroy(stormObject.gameObject);
            }
        }
    }
}
