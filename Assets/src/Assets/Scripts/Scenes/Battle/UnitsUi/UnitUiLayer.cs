/*
 * Keeps an on-screen overlay in step with one battle unit: a health bar, effect objects spawned
 * under the unit's buffs pivot, and effect icons under EffectsOnRoot. Construct creates the layer
 * under the object tagged "UnitUiLayer" and binds it. Binding subscribes to the unit's
 * value-change and model-update events and rebuilds the icons from the unit's current effects.
 * Battle effect events run through the ProcessEffectEvent coroutine, which spawns the effect
 * visual and then keeps it, destroys it, or adds or removes its icon, depending on whether the
 * effect id names a permanent effect. LateUpdate moves the layer to the unit's head every frame,
 * and OnDisable unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.GameEntities.BattleEffects;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Scenes.Battle;
using StormApi;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle.Events;
using StormTypes.BasicTypes.Battle.Skills;
using StormTypes.Entities.Units;
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    public class UnitUiLayer : PivotObject
    {
        /// <summary>
        /// Stays null until BindTo runs, which is why LateUpdate and OnDisable check it first.
        /// </summary>
        private GameUnit unitToTrack;
        [SerializeField] private HealthBar HealthBar;
        [SerializeField] private BattleEffectSprites effectSprites;
        [SerializeField] private GameObject EffectsOnRoot;
        /// <summary>
        /// Holds spawned effect objects whose id contains "masked" or "closed".
        /// RemoveEffectInstance destroys them and drops them from this list when their
        /// BattleEntityId matches an event's emitter.
        /// </summary>
        private readonly List<GameObject> permanentEffects = new List<GameObject>();

        /// <summary>
        /// Requires a GameObject tagged "UnitUiLayer" in the scene and a prefab that carries a
        /// UnitUiLayer component.
        /// </summary>
        public static UnitUiLayer Construct(GameUnit parentUnit)
        {
            var root = GameObject.FindGameObjectWithTag("UnitUiLayer");
            var go = PrefabList.InstantiateUsingPrefabName(PrefabName.UnitUiLayer, root);
            var layer = go.GetComponent<UnitUiLayer>();

            layer.BindTo(parentUnit);

            return layer;
        }

        private void BindTo(GameUnit u)
        {
            unitToTrack = u;
            u.OnStormValueChange += OnStormValueChange;
            u.OnBattleModelUpdated += OnBattleModelUpdated;
            UpdateEffectsOn(u.BattleModel.EffectsOn);
        }

        /// <summary>
        /// The waits are checked one after another, so they add up: an id containing both "Break"
        /// and "Explode" waits 0.75 + 0.5 = 1.25 seconds before the visual spawns.
        /// </summary>
        internal IEnumerator ProcessEffectEvent(BattleEffectEvent ee)
        {
            var assetId = ee.BattleEffect.BattleId.EntityId;

            if (assetId.ToString().Contains("Break"))
            {
                yield return new WaitForSeconds(0.75f);
            }

            if (assetId.ToString().Contains("Dodge"))
            {
                yield return new WaitForSeconds(0.75f);
            }

            if (assetId.ToString().Contains("Explode"))
            {
                yield return new WaitForSeconds(0.5f);
            }

            var go = SpawnEffect(ee.BattleEffect.BattleId);

            // Only events that are also StormAnimationMessage go through the keep-or-destroy
            // handling below; for any other event the spawned object is left as it is.
            var ae = ee as StormAnimationMessage;

            if (ae != null)
            {
                // A permanent visual is added to the list first, so a remove event then destroys
                // every kept object whose entity id matches the emitter.
                if (EffectMustBePermanent(ee.BattleEffect.BattleId.EntityId))
                {
                    permanentEffects.Add(go);
                    if (ee is RemoveEffectEvent)
                    {
                        RemoveEffectInstance(ee);
                    }
                }
                else
                {
                    // For a non-permanent spawn event the coroutine ends before the Destroy call,
                    // so the spawned visual stays and an icon is added for it. Other non-permanent
                    // events destroy the visual at once, and a remove event also drops the
                    // matching icon.
                    if (ee is SpawnEffectEvent)
                    {
                        SpawnHangingEffect(assetId);
                        yield break;
                    }
                    Destroy(go);
                    if (ee is RemoveEffectEvent)
                    {
                        RemoveEffectInstance(ee);
                        RemoveHangingEffect(assetId);
                    }
                }
            }
        }

        private void RemoveEffectInstance(BattleEffectEvent ee)
        {
            // Destroys and unlists the matching objects in a single pass. GetComponent always
            // finds a BattleEntity here because SpawnEffect adds one to every object it creates.
            permanentEffects.RemoveAll(x =>
            {
                var effect = x.GetComponent<BattleEntity>();

                if (effect.BattleEntityId != ee.Emitter)
                {
                    return false;
                }

                Destroy(x);

                return true;
            });
        }

        /// <summary>
        /// The effect prefab is looked up by the effect's entity id string and placed under the
        /// unit's buffs pivot. The BattleEntity set up from the id is what later lets
        /// RemoveEffectInstance match the object to an emitter.
        /// </summary>
        private GameObject SpawnEffect(BattleEntityId battleEffectId)
        {
            var buffsPivot = unitToTrack.GetBuffsPivotGroup();

            var effectObject = PrefabList.InstantiateUsingGameId(
                battleEffectId.EntityId.ToString(), buffsPivot);


            effectObject.ResetPSR();


            var battleEntity = effectObject.GetOrAddComponent<BattleEntity>();
            battleEntity.SetupFrom(battleEffectId);
            return effectObject;
        }

        private bool EffectMustBePermanent(GameEntityId effectId)
        {
            var name = effectId.ToString();

            // The test ignores case and matches anywhere in the id string.
            return name.ContainsNoCase("masked") || name.ContainsNoCase("closed");
        }

        private void RemoveHangingEffect(GameEntityId effect)
        {
            var go = FindHangingEffect(effect);

            if (go != null)
            {
                Destroy(go);
            }
        }

        private void HighlightHangingEffect(GameEntityId effect)
        {
            var go = FindHangingEffect(effect);

            if (go != null)
            {
                go.GetComponent<HangingEffect>().Highlight();
            }
        }

        private GameObject FindHangingEffect(GameEntityId effect)
        {
            // Icons are matched by GameObject name, which SpawnHangingEffect sets to the effect id
            // string.
            return EffectsOnRoot.EnumerateTopChild().FirstOrDefault(t => t.name == effect.ToString());
        }


        private void OnBattleModelUpdated(object sender, StormUnitInBattleDto unit)
        {
            HealthBar.UpdateFrom(unit);
        }

        private void UpdateEffectsOn(List<StormTypes.BasicTypes.Battle.Effects.BattleEffectDto> unitVisibleEffectsOn)
        {
            // Rebuilds the icons from scratch. DistinctBy on EntityId means two instances of the
            // same effect get one icon and at most one permanent visual.
            EffectsOnRoot.DestroyAllChildrens();
            var actual = unitVisibleEffectsOn.DistinctBy(t => t.BattleId.EntityId).ToList();

            foreach (var effect in actual)
            {
                if (EffectMustBePermanent(effect.BattleId.EntityId))
                {
                    permanentEffects.Add(SpawnEffect(effect.BattleId));
                }

                // Called for every distinct effect, permanent ones included, so permanent effects
                // show both a visual and an icon.
                SpawnHangingEffect(effect.BattleId.EntityId);
            }
        }

        private bool HangingEffectExists(GameEntityId effect)
        {
            return FindHangingEffect(effect) != null;
        }

        private void SpawnHangingEffect(GameEntityId uid)
        {
            // A second spawn for the same id does nothing, and effects with no sprite in
            // effectSprites get no icon.
            if (HangingEffectExists(uid)) return;
            var sprite = effectSprites.GetEffectIcon(uid);
            if (sprite == null) return;
            var go = PrefabList.InstantiateUsingPrefabName(PrefabName.HangingEffect, EffectsOnRoot);
            go.name = uid.ToString();
            var hangingEffect = go.GetComponent<HangingEffect>();
            hangingEffect.SetupFrom(sprite);
        }

        private void OnStormValueChange(object sender, BattleValueChangeEvent vch)
        {
            // Health changes spawn floating text and update the bar. Attack-rate changes only
            // update the bar, and other change types are ignored.
            switch (vch.Type)
            {
                case ValueChangeType.UnitHealthChanged:

                    HealthChangedText.Construct(unitToTrack, vch);
                    HealthBar.ProcessHealthChangeEvent(vch);
                    break;
                case ValueChangeType.AttackRateChanged:

                    HealthBar.UpdateAttackRate(vch.NewValue);

                    break;
            }
        }

        private void OnDisable()
        {
            if (unitToTrack != null)
            {
                unitToTrack.OnStormValueChange -= OnStormValueChange;
                unitToTrack.OnBattleModelUpdated -= OnBattleModelUpdated;
            }
        }

        private void LateUpdate()
        {
            if (unitToTrack != null)
            {
                // Done in LateUpdate so the overlay follows the unit's position after that frame's
                // movement.
                gameObject.transform.position = unitToTrack.HeadPosition;
            }
        }


        public bool BattleIdMatches(BattleEntityId entity)
        {
            // Before BindTo, unitToTrack is null and this call throws.
            return unitToTrack.Matches(entity);
        }
    }
}
