/*
 * Spawns a hit effect under a unit's boom pivot and plays its "Boom" animator trigger each time
 * that unit raises a UnitHit animation event. Construct instantiates the prefab and then
 * subscribes it to the unit, and OnDisable unsubscribes so a disabled effect stops reacting.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Battle.Events;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.VisualEffects
{
    public class BoomEffect : MonoBehaviour
    {
        private GameUnit parentUnit;
        private Animator animator;

        private GameObject boomPivot;

        public BoomEffect()
        {
        }

        public static void Construct(GameUnit u)
        {
            var effect = PrefabList.InstantiateUsingPrefabName<BoomEffect>(PrefabName.EffectBoomForTakeAHit, u.BoomPivot);
            // The unit is only known after instantiation, so the subscription happens here rather
            // than in Awake.
            effect.SetupFrom(u);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        private void OnDisable()
        {
            // parentUnit stays null until SetupFrom runs, so this skips unsubscribing when no unit
            // was ever joined.
            if (parentUnit!=null)
            {
                parentUnit.OnAnimatingEvent -= GameUnit_OnAnimatingEvent;
            }
        }

        private void SetupFrom(GameUnit gameUnit)
        {
            parentUnit=gameUnit;
            gameUnit.OnAnimatingEvent += GameUnit_OnAnimatingEvent;
        }

        private void GameUnit_OnAnimatingEvent(object sender, BattleAnimationEvent ae)
        {
            if (ae.Type==BattleAnimationEvent.EventType.UnitHit)
            {
                animator.SetTrigger("Boom");
            }
        }
    }
}
