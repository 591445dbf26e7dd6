/*
 * Lists a unit's effects as a column of EffectSlot rows. Each call first clears the previous rows,
 * then instantiates one slot prefab per effect under the root and fills it. The unit overload also
 * toggles a marker for units with no effects; the type-list overload leaves that marker as it is.
 * The panel destroys its own object when the battle finishes.
 */
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.Battle.Panels
{
    public class EffectsPanel : MonoBehaviour, IPointerClickHandler, IBattleFinishedListener
    {
        [SerializeField] GameObject EffectSlotPrefab;
        [SerializeField] GameObject EffectSlotRoot;
        [SerializeField] GameObject NoEffectsMarker;
        void ResetState()
		{
            EffectSlotRoot.DestroyAllChildrens();
		}
        /// <summary>
        /// True when the unit's effect list is empty; LINQ Any throws if EffectsOn is null.
        /// </summary>
        public bool HasNoEffects(StormUnitInBattleDto unit) => unit.EffectsOn.Any() == false;
        public void ShowInfoFor(StormUnitInBattleDto unitBattleModel)
		{
            ResetState();
            NoEffectsMarker.SetActive(HasNoEffects(unitBattleModel));
            
            foreach(var effect in unitBattleModel.EffectsOn)
			    { GetNewSlot().ShowInfoFor(effect); }
		}
        EffectSlot GetNewSlot()
		{
            // Each row is a fresh prefab instance placed under EffectSlotRoot; its EffectSlot
            // component then fills it.
            return EffectSlotPrefab.InstantiateWithFitTo(EffectSlotRoot).GetComponent<EffectSlot>();
		}
		public void OnPointerClick(PointerEventData eventData)
		{
		}

		public void ShowInfoFor(List<BattleEffectType> modelEffectList)
		{
            ResetState();
            foreach(var effect in modelEffectList)
			    { GetNewSlot().ShowInfoFor(effect); }
        }

		public IEnumerator OnBattleFinished(BattleFinishedMessage finished)
		{
            // Destroying the object means the panel no longer exists after the battle; yield break
            // ends the listener at once.
            Destroy(gameObject);
            yield break;
		}
	}
}
