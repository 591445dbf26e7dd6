/*
 * Finds the friendly front-row and back-row units and the first enemy unit once the battle
 * initializes, then holds the pre-battle listener for two seconds.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Shared.Tooltips;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Inventory;
using StormTypes.Entities.Units;
using UnityEngine;
using Assets.Scripts.Scenes.Battle.Interfaces;

namespace Assets.Scripts.Scenes.Tutorials
{
    internal sealed class IroncladBattleTooltips : MonoBehaviour, IPreBattleListener
    {
        private TextValueHelper bubble;
        public GameObject BubbleTextPrefab;
        GameUnit FrontUnit;
        GameUnit BackUnit;
        GameUnit ironClad;
        
        public IEnumerator OnBattleInitialized()
        {
            SetupUnits();
            // The caller waits on this coroutine, so the two-second pause delays whatever follows
            // battle initialization.
            yield return new WaitForSeconds(2.0f);
        }

        /// <summary>
        /// Each lookup scans the scene units and returns null when no unit matches, so later use of
        /// these fields must allow for a missing unit.
        /// </summary>
        private void SetupUnits()
        {
            BackUnit = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(
                t => t.IsFriendlyUnit && t.BattleModel.SlotType == SlotType.BackRow);

            FrontUnit = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(
                t => t.IsFriendlyUnit && t.BattleModel.SlotType == SlotType.FrontRow);

            ironClad = StormObjectLocator.EnumerateSceneUnits().FirstOrDefault(t => t.IsEnemyUnit);
        }

        IEnumerator ShowBubbles()
        {
            yield return new WaitForSeconds(0);
        }
    }
}
